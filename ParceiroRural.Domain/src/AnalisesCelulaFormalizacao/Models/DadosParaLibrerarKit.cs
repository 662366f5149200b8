/*
 * Input for LiberadorDeKit. At least one kit flag must be true, and both true mean a hybrid kit.
 */
namespace ParceiroRural.Domain.AnalisesCelulaFormalizacao.Models
{
    public sealed class DadosParaLibrerarKit
    {

        public int IdProposta { get; set; }
        public int IdUsuario { get; set; }
        public bool KitAssinaturaEletronica { get; set; }
        public bool KitFisico { get; set; }
    }
}
