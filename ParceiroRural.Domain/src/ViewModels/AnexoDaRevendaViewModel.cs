/*
 * Pairs an attachment with the id of the reseller it belongs to.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexoDaRevendaViewModel
    {
        public int IdRevenda { get; set; }

        public AnexoViewModel Anexo { get; set; }
    }
}
