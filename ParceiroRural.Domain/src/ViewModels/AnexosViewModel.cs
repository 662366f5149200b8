/*
 * Groups the attachments of one proposal; the Anexos array starts null.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexosViewModel
    {
        public int IdProposta { get; set; }
        public AnexoViewModel[] Anexos { get; set; }
    }
}
