/*
 * The static Converter maps an Excecao domain object to this flat view model, copying the
 * associate id, exception type, opinion text and amount one-to-one.
 */
using ParceiroRural.Domain.Excecoes;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ExcecaoViewModel
    {
        public int IdAssociado { get; set; }
        public string TipoDeExcecao { get; set; }
        public string Parecer { get; set; }
        public decimal Valor { get; set; }

        public static ExcecaoViewModel Converter(Excecao excecao)
        {
            // Null input yields null instead of throwing, so callers can convert an optional
            // reference directly.
            if (excecao == null)
                return null;

            return new ExcecaoViewModel
            {
                IdAssociado = excecao.IdAssociado,
                TipoDeExcecao = excecao.TipoDeExcecao,
                Parecer = excecao.Parecer,
                Valor = excecao.Valor
            };
        }
    }
}
