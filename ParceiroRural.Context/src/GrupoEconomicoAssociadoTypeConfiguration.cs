/*
 * Maps GrupoEconomicoAssociado with Id as its key and a required link to its GrupoEconomico
 * through a non-nullable IdGrupoEconomico.
 */
using IronBug.Context;
using ParceiroRural.Domain.GruposEconomicos;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class GrupoEconomicoAssociadoTypeConfiguration : EntityTypeConfiguration<GrupoEconomicoAssociado>
    {
        public GrupoEconomicoAssociadoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // The GrupoEconomico side maps AssociadosDoGrupoEconomico over the same
            // IdGrupoEconomico.
            HasRequired(q => q.GrupoEconomico)
                .WithMany()
                .HasForeignKey(q => q.IdGrupoEconomico);
        }
    }
}
