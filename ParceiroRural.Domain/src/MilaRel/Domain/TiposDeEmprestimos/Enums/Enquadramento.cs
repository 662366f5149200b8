/*
 * Lists loan classifications; Demais is zero, so it is also the default value.
 */
namespace ParceiroRural.Domain.TiposDeEmprestimos.Enums
{
    public enum Enquadramento
    {
        Demais,
        Pronaf,
        Pronamp,
        Empresas
    }
}
