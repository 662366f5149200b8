using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.TiposDeLimite
{
    /// <summary>
    /// Credit-limit identification of the limits report, with the kind of resource it stands for.
    /// </summary>
    public class TipoDeLimite
    {
        public int Id { get; set; }
        public string Identificacao { get; set; }
        public TipoDeRecurso TipoDeRecurso { get; set; }
    }
}
