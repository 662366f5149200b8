/*
 * Maps Oficio for Entity Framework 6. Each Oficio is keyed by Id, must point at one Cidade, and
 * owns a collection of Matriculas.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal sealed class OficioTypeConfiguration : EntityTypeConfiguration<Oficio>
    {
        public OficioTypeConfiguration()
            : base()
        {
            // The Cidade foreign key is the Comarca property. Matriculas are linked through
            // IdOficio, which matches the required Oficio mapping in MatriculaTypeConfiguration.
            HasKey(q => q.Id);

            // Oficio <=> Cidade:
            // [ N <=> 1 ]
            HasRequired(q => q.Cidade)
                .WithMany()
                .HasForeignKey(q => q.Comarca);

            // Oficio <=> Matricula:
            // [ 1 <=> N ]
            HasMany(q => q.Matriculas)
                .WithRequired()
                .HasForeignKey(q => q.IdOficio);
        }
    }
}
