/*
 * Holds an identifier and a display name as plain settable properties, with no behaviour.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class EmpresaDeRevendaViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
