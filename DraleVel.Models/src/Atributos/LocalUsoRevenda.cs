/*
 * Attribute that tags the LocalUsoAnexo member Revenda as part of the "Revenda" group.
 */
namespace DraleVel.Atributos
{
    public sealed class LocalUsoRevenda : LocalUsoGrupoBase
    {
        public LocalUsoRevenda() : base("Revenda")
        {
        }
    }
}
