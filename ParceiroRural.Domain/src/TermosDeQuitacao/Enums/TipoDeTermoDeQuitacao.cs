/*
 * Two term kinds, Cooperativa 1 and Banco 2, with no Display labels.
 */
namespace ParceiroRural.Domain.TermosDeQuitacao.Enums
{
    public enum TipoDeTermoDeQuitacao
    {
        Cooperativa = 1,
        Banco = 2
    }
}
