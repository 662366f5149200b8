/*
 * Maps ProagroSolicitacao: each request belongs to one Proagro, owns required attachment links,
 * and can chain to an earlier version of itself.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Proagros;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroSolicitacaoTypeConfiguration : EntityTypeConfiguration<ProagroSolicitacao>
    {
        public ProagroSolicitacaoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Proagro)
                .WithMany()
                .HasForeignKey(q => q.IdProagro);

            this.HasMany(q => q.ProagrosAnexo)
                .WithRequired()
                .HasForeignKey(q => q.IdSolicitacao);

            // Self-reference: request 7 with IdOriginal 3 has request 3 as its VersaoAnterior and
            // appears in request 3's Solicitacoes. A null IdOriginal marks a request with no
            // earlier version.
            this.HasMany(q => q.Solicitacoes)
                .WithOptional(q => q.VersaoAnterior)
                .HasForeignKey(q => q.IdOriginal);
        }
    }
}
