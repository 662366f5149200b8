/*
 * Maps RecursoLiberado as a one-to-one extension of Proposta that shares its key. It owns two
 * child collections, PareceresDoAnexoDoRecursoLiberado and HistoricosDoRecursoLiberado, both
 * referencing it through a non-nullable IdRecursoLiberado.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.RecursosLiberados;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Context.Types
{
    internal sealed class RecursoLiberadoTypeConfiguration : EntityTypeConfiguration<RecursoLiberado>
    {
        public RecursoLiberadoTypeConfiguration()
        {
            this.HasKey(q => q.IdProposta);

            // IdProposta is both the key and the foreign key, so it is never generated. It must be
            // copied from the proposal before insert, and each proposal has at most one
            // RecursoLiberado.
            this.Property(q => q.IdProposta)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.HasRequired(q => q.Proposta).WithOptional();

            this.HasMany(q => q.PareceresDoAnexoDoRecursoLiberado)
                .WithRequired()
                .HasForeignKey(q => q.IdRecursoLiberado);

            this.HasMany(q => q.HistoricosDoRecursoLiberado)
                .WithRequired()
                .HasForeignKey(q => q.IdRecursoLiberado);
        }
    }
}
