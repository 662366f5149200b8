/*
 * Classifies a user by which role reference is set: collaborator, technician, seller or
 * shopkeeper. Administrador rules out the other three roles first and then reads the
 * collaborator's own flag.
 */
using DraleVel.Models;

namespace DraleVel.Domain.Pessoas
{
    public static class UsuarioHelper
    {
        public static bool EColaborador(this IUsuario usuario)
        {
            return usuario.Colaborador != null;
        }

        public static bool ETecnico(this IUsuario usuario)
        {
            return usuario.TecnicoAgronomo != null;
        }

        public static bool EVendedor(this IUsuario usuario)
        {
            return usuario.Vendedor != null;
        }

        public static bool ELojista(this IUsuario usuario)
        {
            return usuario.Lojista != null;
        }

        public static bool Administrador( this IUsuario usuario )
        {
            // Any technician, seller or shopkeeper gets false, whatever the collaborator flag
            // says.
            if ( usuario.ETecnico( ) )
                return false;

            if ( usuario.EVendedor( ) )
                return false;

            if ( usuario.ELojista( ) )
                return false;

            return usuario.Colaborador.Administrador;
        }
    }
}
