/*
 * Maps AnexoDaMatricula as a row that must reference both one Anexo and one Matricula, with Id as
 * its own key.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.AnexosDaMatricula;

    #endregion

    internal class AnexoDaMatriculaTypeConfiguration : EntityTypeConfiguration<AnexoDaMatricula> {
        public AnexoDaMatriculaTypeConfiguration() {
            this.HasKey(q => q.Id);

            // Both links are many-to-one with no inverse collection, so the same Anexo or
            // Matricula may appear in many rows.
            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);

            this.HasRequired(q => q.Matricula)
                .WithMany()
                .HasForeignKey(q => q.IdMatricula);
        }
    }
}
