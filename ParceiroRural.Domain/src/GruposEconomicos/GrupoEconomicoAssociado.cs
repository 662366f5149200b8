/*
 * Entity for one member of a GrupoEconomico, holding its name, ContaCorrente and the group's key.
 */
namespace ParceiroRural.Domain.GruposEconomicos
{
    public class GrupoEconomicoAssociado
    {
        public int Id { get; set; }
        public int IdGrupoEconomico { get; set; }
        public string Nome { get; set; }
        public string ContaCorrente { get; set; }
        public virtual GrupoEconomico GrupoEconomico { get; set; }
    }
}
