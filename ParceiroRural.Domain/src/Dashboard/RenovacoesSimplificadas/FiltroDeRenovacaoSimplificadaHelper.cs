/*
 * Fluent extensions that wrap a renewal filter in the matching decorator and return the new
 * wrapper.
 */
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
    internal static class FiltroDeRenovacaoSimplificadaHelper
    {
        public static FiltroDeRenovacaoSimplificada Grupo(this FiltroDeRenovacaoSimplificada filtro, string grupo) => new FiltroDeRenovacaoSimplificadaGrupoDecorator(filtro: filtro, grupo: grupo);
        public static FiltroDeRenovacaoSimplificada ComPrioridade(this FiltroDeRenovacaoSimplificada filtro) => new FiltroDeRenovacaoSimplificadaPrioridadeDecorator(filtro: filtro);
        /// <summary>
        /// Unlike the pre-proposal version, this tests only the associate's unit. If the id list is
        /// empty, Contains is always false and the counter is zero.
        /// </summary>
        public static FiltroDeRenovacaoSimplificada Unidades(this FiltroDeRenovacaoSimplificada filtro, IEnumerable<int> idsUnidadeDeAtendimento) => new FiltroDeRenovacaoSimplificadaExpressaoDecorator(filtro, expression: q => idsUnidadeDeAtendimento.Contains(q.Associado.IdUnidadeAtendimento));
    }
}
