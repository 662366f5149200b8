/*
 * Maps ProcessoDeDesistenciaDoSeguroProagro as a one-to-one dependent of SeguroProagro, keyed by
 * the parent's key and with a required Usuario.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types.SegurosProagro
{
    public class ProcessoDeDesistenciaDoSeguroProagroTypeConfiguration : EntityTypeConfiguration<ProcessoDeDesistenciaDoSeguroProagro>
    {
        public ProcessoDeDesistenciaDoSeguroProagroTypeConfiguration()
        {
            HasKey(q => q.IdSeguroProagro);

            // The key is not an identity column. Its value is the owning SeguroProagro's
            // IdProposta, per the one-to-one mapping in SeguroProagroTypeConfiguration.
            Property(q => q.IdSeguroProagro).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            HasRequired(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);

        }


    }
}
