/*
 * Maps CienteDoRepositorio keyed by Id, with a required link to one Repositorio through
 * IdRepositorio.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Repositorios;

    internal sealed class CienteDoRepositorioTypeConfiguration : EntityTypeConfiguration<CienteDoRepositorio>
    {
        public CienteDoRepositorioTypeConfiguration()
        {
            HasKey(q => q.Id);
            // WithMany() with no argument adds no collection on Repositorio, so this link can only
            // be navigated from this side.
            HasRequired(q => q.Repositorio)
                .WithMany()
                .HasForeignKey(q => q.IdRepositorio);
        }
    }
}
