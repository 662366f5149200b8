/*
 * Maps the TipoDeAdDoSolo catalog, keyed by Id, as an optional parent of Propostas and
 * SegurosProagro. Both reference it through IdTipoDeAdDoSolo and have no navigation back to it.
 */
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.Protec;

namespace ParceiroRural.Context.Types.Protec
{
    internal sealed class TipoDeAdDoSoloTypeConfiguration : EntityTypeConfiguration<TipoDeAdDoSolo>
    {
        public TipoDeAdDoSoloTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasMany(q => q.Propostas)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeAdDoSolo);

            HasMany(q => q.SegurosProagro)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeAdDoSolo);
            
        }
    }
}
