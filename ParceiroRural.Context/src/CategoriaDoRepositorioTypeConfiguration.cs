/*
 * Maps CategoriaDoRepositorio for Entity Framework, keyed by Id.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Repositorios;

    internal sealed class CategoriaDoRepositorioTypeConfiguration : EntityTypeConfiguration<CategoriaDoRepositorio>
    {
        public CategoriaDoRepositorioTypeConfiguration()
        {
            HasKey(q => q.Id);
            // WithRequired means every Repositorio must carry an IdCategoriaDoRepositorio;
            // Repositorio declares no navigation back to its category.
            HasMany(q => q.Repositorios)
                .WithRequired()
                .HasForeignKey(q => q.IdCategoriaDoRepositorio);
        }
    }
}
