/*
 * Maps the TipoDeCultivar catalog, keyed by Id. Its Propostas and SegurosProagro collections are
 * filled from rows whose IdTipoDeCultivar matches, and those rows have no navigation back.
 */
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.Protec;

namespace ParceiroRural.Context.Types.Protec
{
    internal sealed class TipoDeCultivarTypeConfiguration : EntityTypeConfiguration<TipoDeCultivar>
    {
        public TipoDeCultivarTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasMany(q => q.Propostas)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeCultivar);

            HasMany(q => q.SegurosProagro)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeCultivar);
        }
    }
}
