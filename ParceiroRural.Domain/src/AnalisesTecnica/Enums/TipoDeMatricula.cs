/*
 * Beneficiada is 0, the default value; Outros jumps to 60.
 */
namespace ParceiroRural.Domain.AnalisesTecnica.Enums
{
    public enum TipoDeMatricula
    {
        Beneficiada = 0,
        Garantia = 1,
        Ambos = 2,

        Outros = 60
    }
}
