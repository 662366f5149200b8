/*
 * Join row tying one Anexo to one HistoricoDaAnaliseTecnica by IdHistorico and IdAnexo, so a
 * snapshot references stored attachments by id.
 */
using ParceiroRural.Domain.Historicos;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class HistoricoDaAnaliseTecnicaAnexo
    {
        public int Id { get; set; }
        public int IdHistorico { get; set; }
        public int IdAnexo { get; set; }

        public virtual HistoricoDaAnaliseTecnica Historico { get; set; }
        public virtual ParceiroRural.Domain.Anexos.Anexo Anexo { get; set; }
    }
}
