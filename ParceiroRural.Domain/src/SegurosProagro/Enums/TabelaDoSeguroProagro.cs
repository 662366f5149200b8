/*
 * Passed to IGeradorDeHistoricoDoSeguroProagro.GerarAsync; values run 1 to 4, then Desistencia
 * jumps to 10.
 */
namespace ParceiroRural.Domain.SegurosProagro.Enums
{
    public enum TabelaDoSeguroProagro
    {
        SeguroProagro = 1,
        SeguroProagroAcionado = 2,
        AguardandoDocumentacaoParaEnvioAGop = 3,
        ResultadoDoJulgamento = 4,
        Desistencia = 10

    }
}
