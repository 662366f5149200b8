/*
 * Maps ProagroSolicitacaoDesistencia as a one-to-one extension of Proagro keyed by IdProagro, with
 * a collection of attachment rows referencing it.
 */
using ParceiroRural.Domain.Proagros;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroSolicitacaoDesistenciaTypeConfiguration : EntityTypeConfiguration<ProagroSolicitacaoDesistencia>
    {
        public ProagroSolicitacaoDesistenciaTypeConfiguration()
        {
            this.HasKey(q => q.IdProagro);

            // The key is not generated by the database. Code must set IdProagro to an existing
            // Proagro id before saving, because it is also the foreign key.
            this.Property(q => q.IdProagro)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Proagro is the principal and this entity is the dependent, so a Proagro has at most
            // one withdrawal request.
            this.HasRequired(q => q.Proagro).WithOptional();

            this.HasMany(q => q.ProagrosSolicitacaoDeDesistenciaAnexo)
                .WithRequired()
                .HasForeignKey(q => q.IdProagroSolicitacaoDesistencia);
        }
    }
}
