/*
 * Marker base: ValidadorPermissao needs only one attribute of this kind to pass, not all of them.
 */
namespace DraleVel.Permissoes
{
    public abstract class PermissaoPerfilUsuarioAttribute : PermissaoAttribute
    { }
}
