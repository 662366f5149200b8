namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// Branch (agência) as edited in api/UnidadesDeAtendimento.
    /// </summary>
    public sealed class UnidadeDeAtendimentoViewModel
    {
        public int Id { get; set; }
        public int IdCidade { get; set; }
        public int IdRegiao { get; set; }
        public string Nome { get; set; }
        public string Numero { get; set; }
        public string Telefone { get; set; }
    }
}
