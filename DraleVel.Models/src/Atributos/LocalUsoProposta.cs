/*
 * Attribute that tags LocalUsoAnexo members as part of the "Proposta" group.
 */
namespace DraleVel.Atributos
{
    public sealed class LocalUsoProposta : LocalUsoGrupoBase
    {
        public LocalUsoProposta() : base("Proposta")
        {
        }
    }
}
