/*
 * Links a proposal snapshot to an existing attachment; the cron sets only IdAnexo, and the parent
 * key is filled when the snapshot is saved.
 */
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Historicos
{
    public sealed class HistoricoDaPropostaAnexo
    {
        public int Id { get; set; }
        public int IdHistoricoProposta { get; set; }
        public int IdAnexo { get; set; }
        public HistoricoDaProposta HistoricoDaProposta { get; set; }
        public Anexo Anexo { get; set; }
    }
}
