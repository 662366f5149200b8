/*
 * Dossier filter for proposals that have a RecursoLiberado record and one of the four statuses
 * listed below; the deadline filter subclasses it and narrows this predicate.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal class FiltroPropostasComRecursoLiberado : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasComRecursoLiberado;

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // A proposal with RecursoLiberado set but any status outside this list is left out.
            StatusDaProposta[] statuses = { StatusDaProposta.AguardandoEnvioDoChecklist, StatusDaProposta.AnaliseDeLiberacao, StatusDaProposta.AnalisadoEAguardandoEnvioAGop, StatusDaProposta.AnaliseNaGop };
            return p => p.RecursoLiberado != null && statuses.Contains(p.Status);
        }
    }
}
