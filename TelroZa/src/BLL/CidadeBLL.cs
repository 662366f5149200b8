/*
 * City lookups over the Cidades table, each opening its own data context from BancoDados. Sugerir
 * turns free text of the form "city, state" into two SQL LIKE prefix patterns and returns at most
 * ten display entries. ListarEstados and ListarPorEstado give a state list and the cities of one
 * state. Listar matches a term against either name or state and returns the query unexecuted.
 */
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;
using DraleVel.Enumeradores;
using TelroZa.Models;
using PrivatraUtil3;
using System.Data.Linq.SqlClient;
using System;

namespace TelroZa.BLL
{
    public static class CidadeBLL
    {
        #region public

        public static object Sugerir(string busca)
        {
            ParceiroRuralDataContext db = BancoDados.GetDataContext();

            // Only a two-part split sets a state pattern; with three or more parts the state stays
            // "%", which matches any state.
            var buscaPartes = busca.Split(',');
            // The wildcard is appended before Trim, so only leading spaces are stripped: "Cam, sp"
            // gives "Cam%" here and " sp%" trimmed to "sp%" below.
            string cidade = (buscaPartes[0] + "%").Trim();
            string estado = "%";

            if (buscaPartes.Length == 2)
            {
                estado = (buscaPartes[1] + "%").Trim();
            }

            var query = from c in db.Cidades
                        where SqlMethods.Like(c.Nome, cidade) && SqlMethods.Like(c.Uf, estado)
                        orderby c.Nome
                        select new
                        {
                            // The anonymous type makes the result usable only through object or
                            // reflection.
                            Nome = string.Format("{0}, {1}", c.Nome, c.Uf),
                            Id = c.Id
                        };

            return query.Take(10).ToList();
            
        }

        public static IEnumerable<string> ListarEstados()
        {
            // Distinct and ordering run on the query, so each state code appears once, sorted.
            return (from q in BancoDados.GetDataContext().Cidades
                   select q.Uf).Distinct().OrderBy(q => q);
        }

        public static IEnumerable<Cidade> ListarPorEstado(string uf)
        {
            return (from q in BancoDados.GetDataContext().Cidades
                   where q.Uf == uf
                   orderby q.Nome
                   select q);
        }
        

        public static IQueryable<Cidade> Listar(string busca)
        {
            // A single term matches either the name or the state code.
            var query = from c in BancoDados.GetDataContext().Cidades
                        where 
                        SqlMethods.Like(c.Nome, busca.MakeLike())
                        ||
                        SqlMethods.Like(c.Uf, busca.MakeLike())
                        select c;

            return query;
        }

        #endregion
    }
}
