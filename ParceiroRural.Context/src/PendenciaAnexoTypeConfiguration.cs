/*
 * Maps PendenciaAnexo so that each row ties together one proposal, one pending type and one
 * attachment, each through a required foreign key.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.PendenciasDeAnexo;

namespace ParceiroRural.Context.Types
{
    internal sealed class PendenciaAnexoTypeConfiguration : EntityTypeConfiguration<PendenciaAnexo>
    {
        public PendenciaAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // IdProposta and IdTipoPendencia must each match an existing row, and the other side
            // gets no collection of pending items.
            HasRequired(pendencia => pendencia.Proposta).WithMany().HasForeignKey(pendencia => pendencia.IdProposta);

            HasRequired(pendencia => pendencia.TipoDePendencia).WithMany().HasForeignKey(pendencia => pendencia.IdTipoPendencia);

            // Several pending items may point at the same attachment through IdAnexo.
            HasRequired(q => q.Anexo).WithMany().HasForeignKey(q => q.IdAnexo);
        }
    }
}
