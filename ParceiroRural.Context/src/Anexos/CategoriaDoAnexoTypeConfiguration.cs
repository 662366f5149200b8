/*
 * Maps CategoriaDoAnexo with a required name of up to 50 characters, and the category-to-Anexo
 * relationship mirroring the one declared from the Anexo side through the nullable
 * IdCategoriaDoAnexo.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Context.Types.Anexos
{
    internal sealed class CategoriaDoAnexoTypeConfiguration : EntityTypeConfiguration<CategoriaDoAnexo>
    {
        public CategoriaDoAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            Property(q => q.Nome).HasMaxLength(50).IsRequired();

            HasMany(q => q.Anexos).WithOptional(q => q.CategoriaDoAnexo).HasForeignKey(q => q.IdCategoriaDoAnexo);
        }
    }
}
