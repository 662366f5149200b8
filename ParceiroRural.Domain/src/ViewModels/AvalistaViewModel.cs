/*
 * Describes a guarantor on a proposal, with Serasa and Bacen data and assets.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AvalistaViewModel
    {
        public int Id { get; set; }
        public int IdProposta { get; set; }
        /// <summary>
        /// Nullable, so a guarantor need not be linked to a member record.
        /// </summary>
        public int? IdAssociado { get; set; }
        public string Nome { get; set; }
        public string Documento { get; set; }
        public string ContaCorrente { get; set; }
        public bool TemOcorrenciaSerasa { get; set; }
        public string JustificativaSerasa { get; set; }
        public decimal? Patrimonio { get; set; }
        public decimal? BacenTotal { get; set; }
        public string Telefone { get; set; }
        /// <summary>
        /// Marks whether BacenTotal was filled in automatically.
        /// </summary>
        public bool BacenPreenchidoAutomaticamente { get; set; }
    }
}
