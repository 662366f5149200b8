/*
 * Maps PropostaAnexo as a link between a proposal and an attachment, with Id as key and required
 * foreign keys to both.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Context.Types
{
    internal sealed class PropostaAnexoTypeConfiguration : EntityTypeConfiguration<PropostaAnexo>
    {
        public PropostaAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.Proposta).WithMany().HasForeignKey(q => q.IdProposta);

            // This mapping gives neither Proposta nor Anexo a collection back to these links.
            HasRequired(q => q.Anexo).WithMany().HasForeignKey(q => q.IdAnexo);
        }
    }
}
