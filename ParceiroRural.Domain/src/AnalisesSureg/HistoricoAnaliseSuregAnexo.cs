/*
 * Keeps the review state of one attachment as it stood in a Sureg history snapshot. It mirrors the
 * status, reason and justification fields of AnaliseSuregAnexo but has no reason join set.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class HistoricoAnaliseSuregAnexo
    {
        public int Id { get; set; }
        public int IdHistoricoAnaliseSureg { get; set; }
        public int IdAnexo { get; set; }
        public StatusDoAnexo Status { get; set; }
        public string Motivo { get; set; }
        public string Justificativa { get; set; }

        public virtual HistoricoAnaliseSureg HistoricoAnaliseSureg { get; set; }
        public virtual Anexo Anexo { get; set; }
    }
}
