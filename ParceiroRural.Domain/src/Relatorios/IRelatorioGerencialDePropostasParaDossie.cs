/*
 * Produces the dossier variant of the managerial report as bytes, using the same filter type.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioGerencialDePropostasParaDossie
    {
        byte[] Gerar(FiltroRelatorioGerencialDePropostas filtro);
    }
}
