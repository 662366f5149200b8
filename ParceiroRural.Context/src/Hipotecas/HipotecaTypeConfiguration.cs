/*
 * Maps Hipoteca with three required references, to Matricula, Proposta and Usuario, each held in a
 * non-nullable foreign key column. It also has two child collections, Graus and Intervenientes,
 * whose rows must carry this Hipoteca's Id in IdHipoteca.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Hipotecas;

namespace ParceiroRural.Context.Types.Hipotecas
{
    internal sealed class HipotecaTypeConfiguration : EntityTypeConfiguration<Hipoteca>
    {
        public HipotecaTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.Matricula).WithMany().HasForeignKey(q => q.IdMatricula);
            HasRequired(q => q.Proposta).WithMany().HasForeignKey(q => q.IdProposta);
            HasRequired(q => q.Usuario).WithMany().HasForeignKey(q => q.IdUsuario);

            HasMany(q => q.Graus).WithRequired().HasForeignKey(q => q.IdHipoteca);
            HasMany(q => q.Intervenientes).WithRequired().HasForeignKey(q => q.IdHipoteca);
        }
    }
}
