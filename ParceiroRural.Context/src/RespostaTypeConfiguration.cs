/*
 * Maps Resposta: each answer references one Campo and one Anexo through non-nullable foreign keys,
 * so neither can be missing when the row is saved.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.CamposDinamicos;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RespostaTypeConfiguration : EntityTypeConfiguration<Resposta>
    {
        public RespostaTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Campo)
                .WithMany()
                .HasForeignKey(q => q.IdCampo);

            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
