/*
 * Maps ParecerDoAnexoDoRecursoLiberado, keyed by Id, as a record tying one Anexo to one
 * RecursoLiberado and one Colaborador. Each link is a required foreign key, and none of the
 * principals declares a collection back to it.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.RecursosLiberados;

namespace ParceiroRural.Context.Types
{
    internal sealed class ParecerDoAnexoDoRecursoLiberadoTypeConfiguration: EntityTypeConfiguration<ParecerDoAnexoDoRecursoLiberado>
    {
        public ParecerDoAnexoDoRecursoLiberadoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Anexo).WithMany().HasForeignKey(q => q.IdAnexo);
            HasRequired(q => q.RecursoLiberado).WithMany().HasForeignKey(q => q.IdRecursoLiberado);
            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaborador);
        }
    }
}
