/*
 * Maps Matricula for Entity Framework 6 as a record keyed by Id. Each Matricula belongs to one
 * required Oficio, may optionally belong to one Cidade, and owns several child collections keyed
 * by IdMatricula. Hipotecas, AnexosDaMatricula, MatriculasSuprimidas and AnalisesTecnicaMatriculas
 * are required children. Garantias are optional, so a Garantia row may carry a null IdMatricula.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal sealed class MatriculaTypeConfiguration : EntityTypeConfiguration<Matricula>
    {
        public MatriculaTypeConfiguration()
            : base()
        {
            // HasMaxLength(12) sizes the CadastroDeImovelBrasileiro column, and Entity Framework
            // validation rejects longer values at SaveChanges. The Cidade link is HasOptional, so
            // IdCidade must be a nullable property. Each WithRequired() child has a non-nullable
            // IdMatricula.
            HasKey(q => q.Id);

            // Matricula.CadastroDeImovelBrasileiro:
            // [ 1 .. 12 ]
            Property(q => q.CadastroDeImovelBrasileiro)
                .HasMaxLength(12);

            // Matricula <=> Oficio:
            // [ N <=> 1 ]
            HasRequired(q => q.Oficio)
                .WithMany()
                .HasForeignKey(q => q.IdOficio);

            // Matricula <=> Cidade:
            // [ N^¹ <=> 1 ]
            HasOptional(q => q.Cidade)
                .WithMany()
                .HasForeignKey(q => q.IdCidade);

            // Matricula <=> AnaliseTecnicaMatricula:
            // [ 1 <=> N ]
            HasMany(q => q.AnalisesTecnicaMatriculas)
                .WithRequired()
                .HasForeignKey(q => q.IdMatricula);

            // Matricula <=> MatriculaSuprimida:
            // [ 1 <=> N ]
            HasMany(q => q.MatriculasSuprimidas)
                .WithRequired()
                .HasForeignKey(q => q.IdMatricula);

            // Matricula <=> Hipoteca:
            // [ 1 <=> N ]
            HasMany(q => q.Hipotecas)
                .WithRequired()
                .HasForeignKey(q => q.IdMatricula);

            // Matricula <=> AnexoDaMatricula:
            // [ 1 <=> N ]
            HasMany(q => q.AnexosDaMatricula)
                .WithRequired()
                .HasForeignKey(q => q.IdMatricula);

            // Matricula <=> Garantia:
            // [ 1 <=> N ]
            HasMany(q => q.Garantias)
                .WithOptional()
                .HasForeignKey(q => q.IdMatricula);
        }
    }
}
