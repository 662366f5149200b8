/*
 * Maps a ParecerDoSeguroProagro, keyed by Id, to two required parents: the SeguroProagro through
 * IdSeguroProagro and the Usuario through IdUsuario. Neither parent gets a navigation collection
 * back.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types.SegurosProagro
{
    public class ParecerDoSeguroProagroTypeConfiguration : EntityTypeConfiguration<ParecerDoSeguroProagro>
    {
        public ParecerDoSeguroProagroTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.SeguroProagro)
               .WithMany()
               .HasForeignKey(q => q.IdSeguroProagro);

            HasRequired(q => q.Usuario)
               .WithMany()
               .HasForeignKey(q => q.IdUsuario);
        }
    }
}
