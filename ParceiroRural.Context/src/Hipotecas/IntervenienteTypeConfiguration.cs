/*
 * Maps Interveniente, a type from the Intervenientes domain namespace configured alongside the
 * Hipoteca types, so that each row must reference a Hipoteca through IdHipoteca.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Intervenientes;

namespace ParceiroRural.Context.Types.Hipotecas
{
    internal sealed class IntervenienteTypeConfiguration : EntityTypeConfiguration<Interveniente>
    {
        public IntervenienteTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.Hipoteca).WithMany().HasForeignKey(q => q.IdHipoteca);
        }
    }
}
