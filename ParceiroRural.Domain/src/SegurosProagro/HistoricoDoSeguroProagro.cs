/*
 * One saved snapshot of a claim for a given table. Dados holds the JSON written by the history
 * generator, or an empty string, and Versao numbers the snapshots per claim and table.
 */
using System;

namespace ParceiroRural.Domain.SegurosProagro
{
    public class HistoricoDoSeguroProagro
    {
        public int Id { get; set; }
        public int IdSeguroProagro { get; set; }
        public DateTime Data { get; set; }
        public Enums.TabelaDoSeguroProagro Tabela { get; set; }
        public string Dados { get; set; }
        public int Versao { get; set; }

        public virtual SeguroProagro SeguroProagro { get; set; }
    }
}
