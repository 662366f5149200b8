/*
 * Holds an Id with Patrimonio and BacenTotal as nullable decimals, so an unset amount stays null
 * instead of reading as zero.
 */
namespace ParceiroRural.Domain.ViewModels.Propostas
{
    public sealed record AvalistaDaPropostaEditadaViewModel
    {
        public int Id { get; set; }
        public decimal? Patrimonio { get; set; }
        public decimal? BacenTotal { get; set; }
    }
}
