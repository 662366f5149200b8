using System.Linq;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.Helpers
{
    public static class TipoDeEmprestimoHelper
    {
        /// <summary>
        /// The loan types that are not deleted, as {Id, Nome} by description.
        /// </summary>
        public static object ToDropdown(this IQueryable<TipoDeEmprestimo> query)
        {
            return query
                .Where(q => !q.Excluido)
                .OrderBy(q => q.Descricao)
                .Select(q => new { Id = q.Id, Nome = q.Descricao })
                .ToList();
        }
    }
}
