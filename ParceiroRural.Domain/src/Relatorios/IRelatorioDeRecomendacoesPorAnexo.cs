/*
 * Produces the recommendations-per-attachment report as bytes for one required loan type id.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeRecomendacoesPorAnexo
    {
        byte[] Gerar(int idTipoEmprestimo);
    }
}
