/*
 * Describes a production system by type, code and name, with its crop types in a list that starts
 * empty rather than null.
 */
using ParceiroRural.Domain.SistemasDeProducao.Enums;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class SistemaDeProducaoViewModel
    {
        public int Id { get; set; }
        public TipoDeSistemaDeProducao Tipo { get; set; }
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public List<TipoDeCulturaViewModel> TiposDeCultura { get; set; } = new List<TipoDeCulturaViewModel>();
    }
}
