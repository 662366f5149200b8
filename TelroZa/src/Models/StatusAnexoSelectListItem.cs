/*
 * Extends MVC's SelectListItem with a Cor string and an integer Prioridade per option.
 */
using System.Web.Mvc;

namespace TelroZa.Models
{
    public sealed class StatusAnexoSelectListItem : SelectListItem
    {
        public string Cor { get; set; }
        public int Prioridade { get; set; }
    }
}
