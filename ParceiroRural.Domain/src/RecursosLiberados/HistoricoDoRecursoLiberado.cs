/*
 * One history entry for a released resource: collaborator, date, optional term and text.
 * SalvadorDeRecursoLiberado fills the collaborator, date and term of new entries before saving
 * them.
 */
using System;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.RecursosLiberados
{
    public class HistoricoDoRecursoLiberado
    {
        public int Id { get; set; }
        public int IdRecursoLiberado { get; set; }
        public int IdColaborador { get; set; }

        public DateTime Data { get; set; }
        public int? Prazo { get; set; }
        public string Parecer { get; set; }

        public virtual RecursoLiberado RecursoLiberado { get; set; }
        public virtual Colaborador Colaborador { get; set; }
    }
}
