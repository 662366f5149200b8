/*
 * Maps AnaliseTecnicaMatricula for Entity Framework 6 as a link row keyed by Id that joins a
 * Proposta navigation and a Matricula through two required foreign keys.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal sealed class AnaliseTecnicaMatriculaTypeConfiguration : EntityTypeConfiguration<AnaliseTecnicaMatricula>
    {
        public AnaliseTecnicaMatriculaTypeConfiguration()
            : base()
        {
            // The Proposta navigation takes its key from IdAnaliseTecnica.
            // MatriculaTypeConfiguration also maps the IdMatricula side, from the Matricula end,
            // through AnalisesTecnicaMatriculas.
            HasKey(q => q.Id);

            // AnaliseTecnicaMatricula <=> Proposta:
            // [ N <=> 1 ]
            HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdAnaliseTecnica);

            // AnaliseTecnicaMatricula <=> Matricula:
            // [ N <=> 1 ]
            HasRequired(q => q.Matricula)
                .WithMany()
                .HasForeignKey(q => q.IdMatricula);
        }
    }
}
