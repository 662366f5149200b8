/*
 * Maps ProagroAnexo as a link row between one ProagroSolicitacao and one Anexo. Both foreign keys
 * are non-nullable, so a link row needs both a request and an attachment.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Proagros;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroAnexoTypeConfiguration : EntityTypeConfiguration<ProagroAnexo>
    {
        public ProagroAnexoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.ProagroSolicitacao)
                .WithMany()
                .HasForeignKey(q => q.IdSolicitacao);

            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
