/*
 * Values are not in period order: Trimestral is 4 while Mensal is 3.
 */
namespace ParceiroRural.Domain.AnalisesSureg.Enums
{
    public enum Periodicidade
    {
        Anual = 1,
        Semestral = 2,
        Trimestral = 4,
        Mensal = 3
    }
}
