/*
 * Kind of settlement term: 1 is cooperative and 2 is bank, with no Description attributes.
 */
namespace DraleVel.Enumeradores
{
    public enum TipoTermoDeQuitacao
    {
        Cooperativa = 1,
        Banco = 2,
    }
}
