/*
 * The static Converter turns an IndexadorDeJuros into an id-and-description view model and returns
 * null when it is given null.
 */
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class IndexadorDeJurosViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }

        public static IndexadorDeJurosViewModel Converter(IndexadorDeJuros indexador)
        {
            if (indexador == null)
                return null;

            return new IndexadorDeJurosViewModel()
            {
                Id = indexador.Id,
                Descricao = indexador.Descricao
            };
        }
    }
}
