/*
 * Produces the directed proposals report as bytes from the same filter type that
 * IRelatorioGerencialDePropostas uses.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDePropostasDirecionadas
    {
        byte[] Gerar(FiltroRelatorioGerencialDePropostas filtro);
    }
}
