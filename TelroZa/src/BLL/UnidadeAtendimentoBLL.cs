/*
 * Reads service units (UnidadeAtendimento) from the data context for searching, autocomplete
 * suggestions, lookup by id and a full list. Each method gets its own data context from
 * BancoDados, except Listar, which can return a list kept in the ASP.NET cache. An empty or null
 * search term skips the name filter.
 */
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.BLL
{
    public static class UnidadeAtendimentoBLL
    {
        static IQueryable<UnidadeAtendimento> Query()
        {
            var db = BancoDados.GetDataContext();
            return db.UnidadeAtendimentos.AsQueryable();
        }

        public static IQueryable<UnidadeAtendimento> Buscar(string busca)
        {
            var db = BancoDados.GetDataContext();
            var query = db.UnidadeAtendimentos.AsQueryable();
            if (!busca.IsNullOrEmpty())
                query = query.Where(t => SqlMethods.Like(t.Nome, StringHelper.MakeLike(busca)));
            // The result is still an unexecuted query, so callers can add filters or paging before
            // it reaches the database.
            return query.OrderBy(u => u.Nome);
        }

        public static List<UnidadeAtendimento> Suggest(string busca)
        {
            var query = Query();
            if (!busca.IsNullOrEmpty())
                query = query.Where(u => SqlMethods.Like(u.Nome, StringHelper.MakeLike(busca)));
            // The query returns at most ten units, which suits a suggestion box.
            return query.Take(10).OrderBy(u => u.Nome).ToList();
        }

        public static UnidadeAtendimento Selecionar(int id)
        {
            var db = BancoDados.GetDataContext();
            return db.UnidadeAtendimentos.FirstOrDefault(u => u.Id == id);
        }

        /// <summary>
        /// This method needs a live HTTP request, because it reads HttpContext.Current.Cache.
        /// </summary>
        public static List<UnidadeAtendimento> Listar()
        {
            var cache = HttpContext.Current.Cache;
            var unidades = (List<UnidadeAtendimento>)cache["ListUnidadeAtendimento"];
            // The list is loaded only when nothing is cached under the key. Every later caller
            // then gets the same list instance until the cache drops it.
            if (unidades == null)
            {
                unidades = Query().OrderBy(u => u.Nome).ToList();
                cache.Insert("ListUnidadeAtendimento", unidades);
            }
            return unidades;
        }
    }
}
