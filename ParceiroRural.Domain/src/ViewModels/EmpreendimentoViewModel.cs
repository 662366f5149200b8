/*
 * Carries an identifier, a name and a code as plain settable properties.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class EmpreendimentoViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }
    }
}
