using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using PrivatraUtil3.Web;

namespace PrivatraUtil3
{
    /// <summary>
    /// One page of a query, with the counts a pager needs. When paginar is true the page number comes
    /// from the request ("pagina", from 1) and TamanhoPagina items are read; when false every item is.
    /// </summary>
    public class PagedList<T> : List<T>
    {
        public const int TamanhoPaginaPadrao = 10;

        public int PaginaAtual { get; }
        public int TamanhoPagina { get; }
        public int TotalRegistros { get; }
        public int TotalPaginas => TamanhoPagina == 0 ? 1 : (int)Math.Ceiling(TotalRegistros / (double)TamanhoPagina);
        public bool TemPaginaAnterior => PaginaAtual > 1;
        public bool TemProximaPagina => PaginaAtual < TotalPaginas;

        public PagedList(IQueryable<T> fonte, bool paginar)
            : this(fonte, paginar ? Requisicao.Pagina() : 1, paginar ? TamanhoPaginaPadrao : 0)
        {
        }

        /// <param name="tamanhoPagina">0 reads every item.</param>
        public PagedList(IQueryable<T> fonte, int pagina, int tamanhoPagina)
        {
            if (fonte.Provider.GetType().Namespace == typeof(System.Data.Linq.DataContext).Namespace)
                fonte = fonte.Provider.CreateQuery<T>(new TradutorDeLike().Visit(fonte.Expression));
            PaginaAtual = Math.Max(1, pagina);
            TamanhoPagina = tamanhoPagina;
            TotalRegistros = fonte.Count();
            AddRange(tamanhoPagina == 0 ? fonte : fonte.Skip((PaginaAtual - 1) * tamanhoPagina).Take(tamanhoPagina));
        }

        /// <summary>
        /// StringHelper.Like has no SQL translation; in a LINQ to SQL query it is handed to SqlMethods.Like.
        /// </summary>
        private sealed class TradutorDeLike : ExpressionVisitor
        {
            private static readonly System.Reflection.MethodInfo Like = typeof(StringHelper).GetMethod(nameof(StringHelper.Like));
            private static readonly System.Reflection.MethodInfo SqlLike = typeof(SqlMethods).GetMethod(nameof(SqlMethods.Like), new[] { typeof(string), typeof(string) });

            protected override Expression VisitMethodCall(MethodCallExpression chamada)
            {
                return chamada.Method == Like
                    ? Expression.Call(SqlLike, Visit(chamada.Arguments[0]), Visit(chamada.Arguments[1]))
                    : base.VisitMethodCall(chamada);
            }
        }
    }
}
