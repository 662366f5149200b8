/*
 * Maps the row that ties one Anexo to one SeguroProagro, keyed by its own Id. Both foreign keys
 * are required, so a row cannot be saved without both parents.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types.SegurosProagro
{
    internal class AnexoDoSeguroProagroTypeConfiguration : EntityTypeConfiguration<AnexoDoSeguroProagro>
    {
        public AnexoDoSeguroProagroTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.SeguroProagro)
                .WithMany()
                .HasForeignKey(q => q.IdSeguroProagro);

            HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
