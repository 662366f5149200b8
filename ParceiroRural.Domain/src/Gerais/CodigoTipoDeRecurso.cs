/*
 * Maps a TipoDeRecurso enum value, used as the key, to a string code.
 */
namespace ParceiroRural.Domain.Gerais
{
    public sealed class CodigoTipoDeRecurso
    {
        public ParceiroRural.Domain.Gerais.Enums.TipoDeRecurso Id { get; set; }
        public string Codigo { get; set; }
    }
}
