/*
 * Base class for proposal filters. Each subclass supplies a predicate over Proposta and a
 * search-filter enum value. The virtual members give defaults for ordering, priority, label,
 * group, tab and visibility, and decorators can override any of them. By default the label comes
 * from the enum value's DisplayName.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    public abstract class FiltroDeProposta
    {
        public abstract Expression<Func<Proposta, bool>> Predicate();
        public abstract FiltroDePesquisa Filtro();
        /// <summary>
        /// Plain settable property with no setup of its own, so it stays zero until a caller
        /// assigns it.
        /// </summary>
        public int Id { get; set; }

        public virtual string OrderBy()
        {
            return "DataDoUltimoStatus";
        }

        public virtual bool Prioridade()
        {
            return false;
        }

        public virtual string Texto()
        {
            // Calls the abstract Filtro, so each subclass gets its label from its own enum value
            // unless Texto is overridden.
            return Filtro().DisplayName();
        }

        public virtual string Grupo()
        {
            return null;
        }

        public virtual string Aba()
        {
            return "Proposta";
        }

        public virtual bool Visivel()
        {
            return true;
        }
    }
}
