/*
 * Extension methods that give Proagro filters a fluent chain. Each call wraps the filter in one
 * decorator and returns the wrapper, leaving the argument itself untouched. Text, group, priority
 * and visibility calls replace a single value, so the last call in a chain wins. Unidades,
 * ComColheitaVencida and Tecnico each add a condition, and these are ANDed together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal static class FiltroDeSeguroProagroHelper
    {
        public static FiltroDeSeguroProagro Grupo(this FiltroDeSeguroProagro filtro, string grupo)
        {
            return new FiltroDeSeguroProagroGrupoDecorator(filtro, grupo);
        }

        public static FiltroDeSeguroProagro ComPrioridade(this FiltroDeSeguroProagro filtro)
        {
            return new FiltroDeSeguroProagroPrioridadeDecorator(filtro);
        }

        public static FiltroDeSeguroProagro Unidades(this FiltroDeSeguroProagro filtro, IEnumerable<int> idsUnidadeDeAtendimento)
        {
            // The id collection is captured inside the expression and is read when the predicate
            // is evaluated, not when the filter is built.
            return new FiltroDeSeguroProagroExpressaoDecorator(filtro, q => idsUnidadeDeAtendimento.Contains(q.Proposta.IdUnidadeAtendimento));
        }

        public static FiltroDeSeguroProagro Visibilidade(this FiltroDeSeguroProagro filtro, bool visibilidade)
        {
            return new FiltroDeSeguroProagroVisibilidadeDecorator(filtro, visibilidade);
        }

        public static FiltroDeSeguroProagro ComColheitaVencida(this FiltroDeSeguroProagro filtro)
        {
            // DateTime.Now is part of the expression, so it is taken when the predicate runs. A
            // harvest whose final date has already passed matches, while one ending later than
            // that moment does not.
            return new FiltroDeSeguroProagroExpressaoDecorator(filtro, q => DateTime.Now > q.DataFinalDaColheita);
        }

        public static FiltroDeSeguroProagro ComTexto(this FiltroDeSeguroProagro filtro, string texto)
        {
            return new FiltroDeSeguroProagroTextoDecorator(filtro, texto);
        }

        public static FiltroDeSeguroProagro Tecnico(this FiltroDeSeguroProagro filtro, Usuario usuario)
        {
            // The usuario object is captured, and its Id is read only when the predicate is
            // evaluated.
            return new FiltroDeSeguroProagroExpressaoDecorator(filtro, q => q.Proposta.IdTecnicoAgronomo == usuario.Id);
        }
    }
}
