using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Helpers
{
    public static class TecnicoAgronomoHelper
    {
        /// <summary>
        /// Ids of the technicians this manager manages (TecnicosAgronomos must be loadable).
        /// </summary>
        public static List<int> IdsTecnicosGerenciados(this TecnicoAgronomo gerente)
            => gerente.TecnicosAgronomos.Select(q => q.IdUsuario).ToList();

        /// <summary>
        /// Active technicians linked to the service unit, by name, as {Id, Nome}.
        /// </summary>
        public static object ToDropdown(this DbSet<TecnicoAgronomo> query, int idUnidadeDeAtendimento)
        {
            return query
                .AsNoTracking()
                .Where(q => q.Usuario.Ativo && !q.Excluido && q.Usuario.UsuariosUnidadeDeAtendimento.Any(u => u.IdUnidadeAtendimento == idUnidadeDeAtendimento))
                .OrderBy(q => q.Usuario.Nome)
                .Select(q => new { Id = q.IdUsuario, Nome = q.Usuario.Nome })
                .ToList();
        }
    }
}
