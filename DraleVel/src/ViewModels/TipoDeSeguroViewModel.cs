namespace ParceiroRural.Domain.ViewModels
{
    public sealed class TipoDeSeguroViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
