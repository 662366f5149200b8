namespace ParceiroRural.Domain.ViewModels
{
    public sealed class TipoDeInstrumentoDeCreditoViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
    }
}
