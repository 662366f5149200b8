/*
 * Query filters and projections over required-attachment definitions. The IQueryable methods only
 * compose Where or OrderBy clauses, so they chain, as in
 * Ativos().PorTipoDeEmprestimo(id).Ordenados(), and run as one query when enumerated.
 * ConverterParaDicionarioDeTipo instead runs its query at once and builds a lookup keyed by
 * attachment type.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using System.Linq;
using System.Collections.Generic;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Anexos;
using System.Data.Entity;
using IronBug.Helpers;

namespace ParceiroRural.Domain.Helpers
{
    public static class AnexoNecessarioHelper
    {
        public static IQueryable<AnexoNecessario> Ativos(this IQueryable<AnexoNecessario> query)
        {
            return query.Where(a => a.Ativo && !a.Excluido);
        }

        public static IQueryable<AnexoNecessario> PorTipoDeEmprestimo(this IQueryable<AnexoNecessario> query, int idTipoDeEmprestimo)
        {
            // A definition matches when it is used for guarantees, when it is linked to no loan
            // type at all (so it applies to every type), or when one of its links names the given
            // loan type.
            return query.Where(a => a.LocalUso == LocalDeUso.Garantia || !a.AnexoNecessarioTiposDeEmprestimo.Any() || a.AnexoNecessarioTiposDeEmprestimo.Any(at => at.IdTipoEmprestimo == idTipoDeEmprestimo));
        }

        public static IQueryable<AnexoNecessario> PorTiposDeGarantias(this IQueryable<AnexoNecessario> query, IEnumerable<int> idsTiposDeGarantia)
        {
            // Same rule for guarantee types but with no guarantee exception: an unlinked
            // definition always matches, and an empty id list matches only unlinked definitions.
            return query.Where(a => !a.AnexoNecessarioTiposDeGarantia.Any() || a.AnexoNecessarioTiposDeGarantia.Any(at => idsTiposDeGarantia.Contains(at.IdTipoGarantia)));
        }

        public static IQueryable<AnexoNecessario> PorLocalDeUso(this IQueryable<AnexoNecessario> query, params LocalDeUso[] locais)
        {
            return query.Where(a => locais.Contains(a.LocalUso));
        }

        public static IQueryable<AnexoNecessario> Ordenados(this IQueryable<AnexoNecessario> anexosNecessarios)
        {
            // The database order among equal Ordem values is not defined, while the in-memory
            // overload below keeps ties in input order.
            return anexosNecessarios.OrderBy(i => i.Ordem);
        }

        public static IEnumerable<AnexoNecessario> Ordenados(this IEnumerable<AnexoNecessario> anexosNecessarios)
        {
            return anexosNecessarios.OrderBy(i => i.Ordem);
        }

        public static IEnumerable<LocalDeUso> LocaisDeUso(this IEnumerable<AnexoNecessario> anexosNecessarios)
        {
            return anexosNecessarios.Select(a => a.LocalUso);
        }

        /// <summary>
        /// Returns the dictionary typed as object, so callers get string keys mapped to anonymous
        /// objects without a named type.
        /// </summary>
        public static object ConverterParaDicionarioDeTipo(this System.Data.Entity.DbSet<AnexoNecessario> anexosNecessarios)
        {
            var retorno = new Dictionary<string, object>();
            // AsNoTracking reads the rows without attaching them to the context. Profile-image and
            // inactive definitions are left out, and Excluido is not checked here, unlike in
            // Ativos.
            var anexosNecessariosLista = anexosNecessarios
                                            .AsNoTracking()
                                            .Where(q => q.Tipo != TipoDeAnexoNecessario.ImagemPerfil && q.Ativo)
                                            .ToList();
            foreach (var anexoNecessario in anexosNecessariosLista)
            {
                // Only the first definition of each Tipo is kept, keyed by the enum name, and
                // later ones with the same Tipo are skipped; which one comes first depends on the
                // unordered query.
                if (!retorno.ContainsKey(anexoNecessario.Tipo.ToString()))
                    retorno.Add(anexoNecessario.Tipo.ToString(), new
                    {
                        anexoNecessario.Id,
                        anexoNecessario.Multiplo,
                        anexoNecessario.DicaAoAnexar,
                        anexoNecessario.SolicitarEmissaoAoCadastrar,
                        anexoNecessario.SolicitarVencimentoAoCadastrar,
                        anexoNecessario.ObrigatorioPdf,
                        anexoNecessario.Obrigatorio,
                        anexoNecessario.Tipo,
                        TipoFormatado = anexoNecessario.Tipo.DisplayName()
                    });
            }

            return retorno;
        }
    }
}
