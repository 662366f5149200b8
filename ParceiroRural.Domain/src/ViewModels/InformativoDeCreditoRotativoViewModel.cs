/*
 * Records a yes-or-no answer for one proposal, identified by IdProposta.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class InformativoDeCreditoRotativoViewModel
    {
        public int IdProposta { get; set; }

        public bool Resposta { get; set; }
    }
}
