/*
 * Staff member tied to a user account, with an administrator flag and its list of profiles.
 */
using System.Collections.Generic;

namespace DraleVel.Models
{
    public interface IColaborador
    {
        int IdUsuario { get; }
        bool Administrador { get; }
        IUsuario Usuario { get; }
        IEnumerable<IColaboradorPerfil> ColaboradorPerfils { get; }
    }
}
