/*
 * Holds whether one user type is selected for a frequently asked question, linked by the
 * question's id.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AcessoAPerguntaFrequenteViewModel
    {
        public int Id { get; set; }

        public int IdPerguntaFrequente { get; set; }

        public TipoDeUsuario TipoUsuario { get; set; }

        public bool Selecionado { get; set; }
    }
}
