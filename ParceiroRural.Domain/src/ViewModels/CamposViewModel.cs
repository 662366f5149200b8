/*
 * Lists a field with its type and a Selecionado flag; the explicit empty constructor does the same
 * as the compiler's default one.
 */
using ParceiroRural.Domain.CamposDinamicos.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class CamposViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Selecionado { get; set; }
        public TipoDeCampo TipoDeCampo { get; set; }

        public CamposViewModel()
        {
        }
    }
}
