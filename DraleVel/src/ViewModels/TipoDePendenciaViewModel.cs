using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class TipoDePendenciaViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public Area Area { get; set; }

        /// <summary>
        /// Returns null for a null type; otherwise copies id, description and area.
        /// </summary>
        public static TipoDePendenciaViewModel Converter(TipoDePendencia tipo)
        {
            if (tipo == null)
                return null;

            return new TipoDePendenciaViewModel
            {
                Id = tipo.Id,
                Descricao = tipo.Descricao,
                Area = tipo.Area
            };
        }
    }
}
