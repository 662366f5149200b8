/*
 * Maps the pending-item type lookup and its required attachment pending items.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.PendenciasDeAnexo;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class TipoDePendenciaTypeConfiguration : EntityTypeConfiguration<TipoDePendencia>
    {
        public TipoDePendenciaTypeConfiguration()
        {
            // Overrides the table name EF would otherwise derive from the class name.
            ToTable("TipoPendencia");

            HasKey(q => q.Id);

            HasMany(q => q.PendenciasDeAnexo).WithRequired().HasForeignKey(q => q.IdTipoPendencia);
        }
    }
}
