/*
 * One guarantee copied into a proposal snapshot as text: type description, optional grade and its
 * justification.
 */
namespace ParceiroRural.Domain.Historicos
{
    public sealed class HistoricoDaGarantia
    {
        public int Id { get; set; }
        /// <summary>
        /// Required, so each row belongs to exactly one HistoricoDaProposta; Entity Framework fills
        /// it when the parent is saved together with it.
        /// </summary>
        public int IdHistoricoProposta { get; set; }
        public string DescricaoTipoGarantia { get; set; }
        public int? Grau { get; set; }
        public string JustificativaGrau { get; set; }
        public HistoricoDaProposta HistoricoDaProposta { get; set; }
    }
}
