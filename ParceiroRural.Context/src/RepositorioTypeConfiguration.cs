/*
 * Maps Repositorio with a required category and two required child collections,
 * CientesDoRepositorio and Acessos, both keyed by IdRepositorio.
 */
using ParceiroRural.Domain.Repositorios;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RepositorioTypeConfiguration : EntityTypeConfiguration<Repositorio>
    {
        public RepositorioTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.CategoriaDoRepositorio)
                .WithMany()
                .HasForeignKey(q => q.IdCategoriaDoRepositorio);

            this.HasMany(q => q.CientesDoRepositorio)
                .WithRequired()
                .HasForeignKey(q => q.IdRepositorio);

            this.HasMany(q => q.Acessos)
                .WithRequired()
                .HasForeignKey(q => q.IdRepositorio);

            // Container, Reference, Extension, ContentType and Base64 are ignored, so they get no
            // columns. Their values are neither saved nor loaded by queries and must be filled in
            // code.
            this.Ignore(q => q.Container);

            this.Ignore(q => q.Reference);

            this.Ignore(q => q.Extension);

            this.Ignore(q => q.ContentType);

            this.Ignore(q => q.Base64);
        }
    }
}
