/*
 * Pairs a TipoDeRecurso enum value, used as the Id, with its code string.
 */
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class CodigoTipoDeRecursoViewModel
    {
        public TipoDeRecurso Id { get; set; }
        public string Codigo { get; set; }
    }
}
