/*
 * Produces the managerial proposals report as bytes from one FiltroRelatorioGerencialDePropostas.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioGerencialDePropostas
    {
        byte[] Gerar(FiltroRelatorioGerencialDePropostas filtro);
    }
}
