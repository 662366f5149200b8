/*
 * Looks up associates: a search limited to the given service units, a load by id, and an existence
 * check by document number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TelroZa.Context;

namespace TelroZa.BLL
{

    public static class AssociadoBLL
    {
        /// <summary>
        /// Busca do atendimento
        /// </summary>
        /// <param name="busca"></param>
        /// <returns></returns>
        public static IQueryable<Associado> BuscaPorUnidades(string busca, IEnumerable<int> idsUnidade)
        {
            // Materialises the ids once, so Contains runs against a fixed list inside the query.
            idsUnidade = idsUnidade.ToList();
            // Takes the context from the MVC resolver and matches the text against the name, the
            // document or the account. It returns at most 20 matches, sorted by name.
            return DependencyResolver.Current.GetService<ParceiroRuralDataContext>().Associados.Where(q => idsUnidade.Contains(q.IdUnidadeAtendimento) && (q.Nome.Contains(busca) || q.Documento.Contains(busca) || q.ContaCorrente.Contains(busca)))
                .OrderBy(q => q.Nome).Take(20);
        }

        public static Associado Selecionar(int id, ParceiroRuralDataContext db = null)
        {
            db = db ?? BancoDados.GetDataContext();
            // SingleOrDefault returns null when nothing matches and throws when more than one row
            // has the id.
            return db.Associados.SingleOrDefault(i => i.Id == id);
        }

        public static bool UtilizouInsumosMelririo(string documento)
        {
            return BancoDados.GetDataContext().AssociadoUtilizouInsumosMelririoMundoAtuals.Any(c => c.Documento == documento);
        }
	}
}
