using System.Linq;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Repositorios
{
    /// <summary>
    /// Names of the repository documents the user was notified about and has not acknowledged
    /// yet (CienteDoRepositorio without Data), in one comma-separated text; empty when none.
    /// </summary>
    internal sealed class ListadorDeRepositoriosNasVisualizados : IListadorDeRepositoriosNasVisualizados
    {
        private readonly IParceiroRuralContext _context;

        public ListadorDeRepositoriosNasVisualizados(IParceiroRuralContext context)
        {
            _context = context;
        }

        public string Listar(int idUsuario)
        {
            var nomes = _context.CientesDoRepositorio
                .Where(q => q.IdUsuario == idUsuario && q.Data == null)
                .Select(q => q.Repositorio.Nome)
                .Distinct()
                .OrderBy(q => q)
                .ToList();

            return string.Join(", ", nomes);
        }
    }
}
