/*
 * Links a Tecnologia value to a crop type id with a decimal base value;
 * TipoDeCulturaViewModel.Converter does not set IdTipoCultura, so it stays 0 there.
 */
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;

namespace ParceiroRural.Domain.ViewModels
{
    public class TecnologiaDoTipoDeCulturaViewModel
    {
        public int Id { get; set; }
        public Tecnologia Tecnologia { get; set; }
        public int IdTipoCultura { get; set; }
        public decimal ValorBase { get; set; }
    }
}
