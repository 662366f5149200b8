/*
 * Finds proposals whose adjustment deadline has passed. A proposal qualifies when it is awaiting
 * analysis or contracting adjustments, has a deadline set and was sent for adjustment more than
 * that many days ago. Results are untracked.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Propostas
{
    sealed class ListadorDePendenciasDeAjustesVencidos : IListadorDePendenciasDeAjustesVencidos
    {
        readonly IParceiroRuralContext _context;

        public ListadorDePendenciasDeAjustesVencidos(IParceiroRuralContext context)
        {
            _context = context;
        }

        public IQueryable<Proposta> Listar()
        {
            var statuses = new[] { StatusDaProposta.AguardandoAjustesDaAnalise, StatusDaProposta.AguardandoAjustesDaContratacao };
            // Example: a proposal sent on the 1st at 10:00 with PrazoDoAjuste 5 is listed from
            // just after the 6th at 10:00.
            return _context.Propostas.AsNoTracking().Where(q =>
                statuses.Contains(q.Status) &&
                q.PrazoDoAjuste != null &&
                DbFunctions.AddDays(q.DataDeEnvioParaAjuste, q.PrazoDoAjuste.Value) < DateTime.Now
            );
        }

        /// <summary>
        /// Narrows the list to proposals the user sent for adjustment, or whose collaborator id
        /// equals the same value.
        /// </summary>
        public IQueryable<Proposta> Listar(int idUsuario)
        {
            return Listar().Where(q => q.IdColaboradorQueEnviouParaAjuste == idUsuario || q.IdColaborador == idUsuario);
        }
    }
}
