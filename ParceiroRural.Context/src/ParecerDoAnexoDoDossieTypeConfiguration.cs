/*
 * Maps ParecerDoAnexoDoDossie, keyed by Id, as a record that ties one Anexo to one Proposta and
 * one Colaborador. All three links are required foreign keys, and none of the principals declares
 * a collection back to it.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Context.Types
{
    internal sealed class ParecerDoAnexoDoDossieTypeConfiguration: EntityTypeConfiguration<ParecerDoAnexoDoDossie>
    {
        public ParecerDoAnexoDoDossieTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Anexo).WithMany().HasForeignKey(q => q.IdAnexo);
            HasRequired(q => q.Proposta).WithMany().HasForeignKey(q => q.IdProposta);
            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaborador);
        }
    }
}
