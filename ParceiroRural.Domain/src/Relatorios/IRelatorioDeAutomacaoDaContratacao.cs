/*
 * Produces the contracting automation report as bytes; the proposal id is null when omitted.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeAutomacaoDaContratacao
    {
        byte[] Gerar(int? idProposta = null);
    }
}
