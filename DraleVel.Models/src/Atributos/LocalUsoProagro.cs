/*
 * Attribute that tags LocalUsoAnexo members as part of the "Proagro" group.
 */
namespace DraleVel.Atributos
{
    public sealed class LocalUsoProagro : LocalUsoGrupoBase
    {
        public LocalUsoProagro() : base("Proagro")
        {
        }
    }
}
