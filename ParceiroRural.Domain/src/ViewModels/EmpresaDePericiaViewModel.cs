/*
 * Pairs an identifier with a name; holds data only and has no logic or validation.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class EmpresaDePericiaViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
