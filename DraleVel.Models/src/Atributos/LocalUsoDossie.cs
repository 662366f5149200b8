/*
 * Attribute that tags LocalUsoAnexo members, such as DossieBndes, as part of the "Dossiê" group.
 */
namespace DraleVel.Atributos
{
    public sealed class LocalUsoDossie : LocalUsoGrupoBase
    {
        public LocalUsoDossie() : base("Dossiê")
        {
        }
    }
}
