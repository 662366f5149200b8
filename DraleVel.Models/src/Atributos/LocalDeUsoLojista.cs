/*
 * Attribute that tags a LocalUsoAnexo member as part of the "Lojista" group.
 */
namespace DraleVel.Atributos
{
    public sealed class LocalDeUsoLojista : LocalUsoGrupoBase
    {
        public LocalDeUsoLojista() : base("Lojista")
        {
        }
    }
}
