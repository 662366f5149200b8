/*
 * Holds only an Id and a Nome, enough to identify and label an entry.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ApontamentoViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
