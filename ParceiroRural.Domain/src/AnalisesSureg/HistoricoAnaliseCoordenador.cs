/*
 * Snapshot of a coordinator review saved as history, linked to its live AnaliseCoordenador and to
 * a Sureg history entry. Unlike the live record, the return date and the Sureg history id are
 * non-nullable here, so every snapshot carries both.
 */
using ParceiroRural.Domain.Contas;
using System;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class HistoricoAnaliseCoordenador
    {
        public int Id { get; set; }
        public int IdAnaliseCoordenador { get; set; }
        public int Versao { get; set; }
        public int IdColaborador { get; set; }
        public DateTime DataCriacao { get; set; }
        public string Observacao { get; set; }
        public DateTime DataDevolvidoSureg { get; set; }
        public int IdHistoricoAnaliseSureg { get; set; }

        public virtual HistoricoAnaliseSureg HistoricoAnaliseSureg { get; set; }
        public virtual AnaliseCoordenador AnaliseCoordenador { get; set; }
        public virtual Colaborador Colaborador { get; set; }
    }
}
