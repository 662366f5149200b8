using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class TipoDeLimiteViewModel
    {
        public int Id { get; set; }
        public string Identificacao { get; set; }
        public TipoDeRecurso TipoDeRecurso { get; set; }
    }
}
