/*
 * Central user account holding its id, name and e-mail. It also holds any role objects
 * (collaborator, agronomist, seller, retailer), which each point back through Usuario, and its
 * links to service units.
 */
using System.Collections.Generic;

namespace DraleVel.Models
{
    public interface IUsuario
    {
        int Id { get; }
        string Nome { get; }
        string Email { get; }
        IColaborador Colaborador { get; }
        ITecnicoAgronomo TecnicoAgronomo { get; }
        IVendedor Vendedor { get; }
        ILojista Lojista { get; }
        IEnumerable<IUsuarioUnidadeAtendimento> UsuarioUnidadeAtendimentos { get; }
    }
}
