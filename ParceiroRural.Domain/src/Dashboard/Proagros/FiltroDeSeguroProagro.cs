/*
 * Base contract for a Proagro insurance dashboard filter. Subclasses must supply the predicate and
 * text. Priority, group, tab and visibility default to false, an empty group name, the Proagro tab
 * and visible.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    public abstract class FiltroDeSeguroProagro
    {
        public int Id { get; set; }
        public abstract Expression<Func<SeguroProagro, bool>> Predicate();
        public abstract string Texto();
        public virtual bool Prioridade()
        {
            return false;
        }

        public virtual string Grupo()
        {
            return "";
        }

        public virtual string Aba()
        {
            return "Proagro";
        }

        public virtual bool Visivel()
        {
            return true;
        }
    }
}
