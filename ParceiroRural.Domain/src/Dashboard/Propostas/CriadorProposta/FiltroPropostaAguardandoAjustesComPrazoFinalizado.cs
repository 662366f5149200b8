/*
 * Shared base for the expired-deadline adjustment filters. Subclasses choose the statuses through
 * Statuses, and Predicate combines them with a test on the proposal's attachment pendencies.
 */
using LinqKit;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal abstract class FiltroPropostaAguardandoAjustesComPrazoFinalizado : FiltroDeProposta
    {
        protected abstract StatusDaProposta[] Statuses();

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // Statuses is called once, and the resulting array is captured by the lambda as the
            // set of allowed statuses.
            var statuses = Statuses();

            // A proposal matches when at least one pendency on an active required attachment has a
            // deadline that has passed. For example, a pendency marked 10 days ago with Prazo 7
            // ends 3 days ago, so it matches. Pendencies with a null Prazo never count.
            return p => statuses.Contains(p.Status)
                        && p.PendenciasDeAnexos.Any(q => q.Anexo.AnexoNecessario.Ativo
                                                         && q.Prazo != null
                                                         && DbFunctions.AddDays(q.DataMarcadoComoPendencia, q.Prazo.Value) < DateTime.Now);
        }
    }
}
