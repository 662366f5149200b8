/*
 * Holds one coordinator review of a Sureg analysis. It records the version, the reviewing
 * collaborator, the creation date and the notes, plus an optional return date and an optional link
 * to a Sureg history entry. Its own history entries gather in a set.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.AnalisesSureg
{
    public class AnaliseCoordenador
    {
        public AnaliseCoordenador()
        {
            // Starts empty so history entries can be added to a new instance without a null check.
            HistoricosAnaliseCoordenador = new HashSet<HistoricoAnaliseCoordenador>();
        }

        public int IdAnaliseSureg { get; set; }
        public int Versao { get; set; }
        public int IdColaborador { get; set; }
        public DateTime DataCriacao { get; set; }
        public string Observacao { get; set; }
        public DateTime? DataDevolvidoSureg { get; set; }
        public int? IdHistoricoAnaliseSureg { get; set; }

        public virtual AnaliseSureg AnaliseSureg { get; set; }
        public virtual Colaborador Colaborador { get; set; }
        public virtual HistoricoAnaliseSureg HistoricoAnaliseSureg { get; set; }
        public virtual ICollection<HistoricoAnaliseCoordenador> HistoricosAnaliseCoordenador { get; set; }
    }
}
