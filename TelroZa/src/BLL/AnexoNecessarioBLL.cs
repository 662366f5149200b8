using System;
using System.Collections.Generic;
using System.Linq;
using DraleVel.Enumeradores;
using TelroZa.Context;

namespace TelroZa.BLL
{
    public static class AnexoNecessarioBLL
    {
        /// <summary>
        /// Only active required documents whose usage place is among the ones given.
        /// </summary>
        private static IQueryable<AnexoNecessario> Query(IEnumerable<LocalUsoAnexo> localUsoAnexo)
        {
            var db = BancoDados.GetDataContext();
            return db.AnexoNecessarios.Where(a => a.Ativo && localUsoAnexo.Select(l => (int)l).Contains(a.LocalUso));
        }

        /// <summary>
        /// Retorna a lista de anexos necessários por local de uso
        /// </summary>
        public static List<AnexoNecessario> ListarPorLocalUso(params LocalUsoAnexo[] localUsoAnexo)
        {
            return Query(localUsoAnexo).OrderBy(a => a.Ordem).ToList();
        }

        /// <summary>
        /// Retorna a lista de anexos necessários por tipo de empréstimo e local de uso
        /// </summary>
        /// <param name="idTipoEmprestimo"></param>
        /// <param name="localUsoAnexo"></param>
        /// <returns></returns>
        public static List<AnexoNecessario> ListarPorLocalUso(int idTipoEmprestimo, params LocalUsoAnexo[] localUsoAnexo)
        {
            var anexosNecessarios = Query(localUsoAnexo);
            if (anexosNecessarios.Any(q => q.AnexoNecessarioTipoEmprestimos.Select(ate => ate.IdTipoEmprestimo).Any(id => id == idTipoEmprestimo)))
                anexosNecessarios = anexosNecessarios.Where(q => q.AnexoNecessarioTipoEmprestimos.Select(ate => ate.IdTipoEmprestimo).Any(id => id == idTipoEmprestimo));
            return anexosNecessarios.OrderBy(a => a.Ordem).ToList();
        }
    }
}
