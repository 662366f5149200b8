using System.Collections.Generic;
using System.Web.Mvc;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// One drop-down of the SUREG analysis form per production-system type: field name, label
    /// and the systems offered.
    /// </summary>
    public sealed class SistemaDeProducaoRequest
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public List<SelectListItem> Itens { get; set; } = new List<SelectListItem>();
    }
}
