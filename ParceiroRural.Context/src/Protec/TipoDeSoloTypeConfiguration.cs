/*
 * Maps the TipoDeSolo catalog, keyed by Id. Propostas and SegurosProagro each reference it through
 * IdTipoDeSolo, declared optional here with no navigation from the child side.
 */
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.Protec;

namespace ParceiroRural.Context.Types.Protec
{
    internal sealed class TipoDeSoloTypeConfiguration : EntityTypeConfiguration<TipoDeSolo>
    {
        public TipoDeSoloTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasMany(q => q.Propostas)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeSolo);

            HasMany(q => q.SegurosProagro)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeSolo);
        }
    }
}
