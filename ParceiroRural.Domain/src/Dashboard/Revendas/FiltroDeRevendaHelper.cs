/*
 * Extension methods that each wrap a resale filter in one decorator and return the wrapper, so
 * calls can be chained. The filter passed in is not changed, so callers must keep the returned
 * object; the list builders do this by reassigning each entry.
 */
using ParceiroRural.Domain.Contas;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas
{
    public static class FiltroDeRevendaHelper
    {
        public static FiltroDeRevenda RevendaCriador(this FiltroDeRevenda filtro, Usuario usuario)
        {
            // The lambda captures the user, and the user's Vendedor company id is read when the
            // expression is evaluated, not when this method runs. A request matches only if its
            // seller's company equals that id.
            return new FiltroDeRevendaExpressao(filtro, q => q.Vendedor.IdEmpresaDeRevenda == usuario.Vendedor.IdEmpresaDeRevenda);
        }

        public static FiltroDeRevenda ComPrioridade(this FiltroDeRevenda filtro)
        {
            return new FiltroDeRevendaPrioridadeDecorator(filtro);
        }

        public static FiltroDeRevenda ComTexto(this FiltroDeRevenda filtro, string texto)
        {
            return new FiltroDeRevendaTextoDecorator(filtro, texto);
        }

        public static FiltroDeRevenda NaAba(this FiltroDeRevenda filtro, string aba)
        {
            return new FiltroDeRevendaAbaDecorator(filtro, aba);
        }

        public static FiltroDeRevenda Grupo(this FiltroDeRevenda filtro, string grupo)
        {
            return new FiltroDeRevendaGrupoDecorator(filtro, grupo);
        }

        public static FiltroDeRevenda Visibilidade(this FiltroDeRevenda filtro, bool visibilidade)
        {
            return new FiltroDeRevendaVisibilidadeDecorator(filtro, visibilidade);
        }

        public static FiltroDeRevenda Unidades(this FiltroDeRevenda filtro, IEnumerable<int> idsUnidadeDeAtendimento)
        {
            // A request with no unit is treated as unit 0, so it matches only if 0 is among the
            // given ids. An empty id list matches no request.
            return new FiltroDeRevendaExpressao(filtro, q => idsUnidadeDeAtendimento.Contains(q.IdUnidadeAtendimento ?? 0));
        }
    }
}
