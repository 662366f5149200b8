/*
 * Maps ProagroSolicitacaoDesistenciaAnexo as a join row tying one Anexo to one
 * ProagroSolicitacaoDesistencia.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Proagros;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroSolicitacaoDesistenciaAnexoTypeConfiguration : EntityTypeConfiguration<ProagroSolicitacaoDesistenciaAnexo>
    {
        public ProagroSolicitacaoDesistenciaAnexoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);

            // IdProagroSolicitacaoDesistencia holds the withdrawal request's key, which in that
            // entity is the Proagro id itself, so this row is keyed back to a Proagro.
            this.HasRequired(q => q.ProagroSolicitacaoDesistencia)
                .WithMany()
                .HasForeignKey(q => q.IdProagroSolicitacaoDesistencia);
        }
    }
}
