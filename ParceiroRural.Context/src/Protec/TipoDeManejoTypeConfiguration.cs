/*
 * Maps the TipoDeManejo catalog, keyed by Id, as an optional parent of Propostas, which may leave
 * IdTipoDeManejo null.
 */
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.Protec;

namespace ParceiroRural.Context.Types.Protec
{
    internal sealed class TipoDeManejoTypeConfiguration : EntityTypeConfiguration<TipoDeManejo>
    {
        public TipoDeManejoTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasMany(q => q.Propostas)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeManejo);
            
        }
    }
}
