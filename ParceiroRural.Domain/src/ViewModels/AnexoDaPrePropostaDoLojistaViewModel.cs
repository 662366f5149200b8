/*
 * Pairs an attachment with the id of the retailer pre-proposal it belongs to.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexoDaPrePropostaDoLojistaViewModel
    {
        public int IdPrePropostaDoLojista { get; set; }

        public AnexoViewModel Anexo { get; set; }
    }
}
