/*
 * Maps GrupoEconomico with Id as its key and a collection of associate entries. Each entry must
 * carry the group's Id in a non-nullable IdGrupoEconomico.
 */
using IronBug.Context;
using ParceiroRural.Domain.GruposEconomicos;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class GrupoEconomicoTypeConfiguration : EntityTypeConfiguration<GrupoEconomico>
    {
        public GrupoEconomicoTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasMany(q => q.AssociadosDoGrupoEconomico)
                .WithRequired()
                .HasForeignKey(q => q.IdGrupoEconomico);
        }
    }
}
