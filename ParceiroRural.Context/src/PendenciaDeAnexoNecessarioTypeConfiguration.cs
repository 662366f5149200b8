/*
 * Maps PendenciaDeAnexoNecessario, keyed by Id, with required links to a Proposta, an
 * AnexoNecessario and the Colaborador who flagged it.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Context.Types
{
    internal sealed class PendenciaDeAnexoNecessarioTypeConfiguration: EntityTypeConfiguration<PendenciaDeAnexoNecessario>
    {
        public PendenciaDeAnexoNecessarioTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Proposta).WithMany().HasForeignKey(q => q.IdProposta);
            HasRequired(q => q.AnexoNecessario).WithMany().HasForeignKey(q => q.IdAnexoNecessario);
            // The Colaborador navigation is stored in IdColaboradorMarcouComoPendencia, not in a
            // column named IdColaborador.
            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaboradorMarcouComoPendencia);
        }
    }
}
