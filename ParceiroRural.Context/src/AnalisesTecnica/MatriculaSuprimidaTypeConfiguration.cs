/*
 * Maps MatriculaSuprimida for Entity Framework 6 as a row keyed by Id that must reference one
 * TecnicoAgronomo and one Matricula.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal sealed class MatriculaSuprimidaTypeConfiguration : EntityTypeConfiguration<MatriculaSuprimida>
    {
        public MatriculaSuprimidaTypeConfiguration()
            : base()
        {
            // Neither relationship declares an inverse collection here. MatriculaTypeConfiguration
            // maps Matricula.MatriculasSuprimidas on the same IdMatricula, from the Matricula
            // side.
            HasKey(q => q.Id);

            // MatriculaSuprimida <=> TecnicoAgronomo:
            // [ N <=> 1 ]
            HasRequired(q => q.TecnicoAgronomo)
                .WithMany()
                .HasForeignKey(q => q.IdTecnicoAgronomo);

            // MatriculaSuprimida <=> Matricula:
            // [ N <=> 1 ]
            HasRequired(q => q.Matricula)
                .WithMany()
                .HasForeignKey(q => q.IdMatricula);
        }
    }
}
