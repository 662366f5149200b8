/*
 * Maps one history entry of a SeguroProagro, keyed by Id. Its required IdSeguroProagro ties it to
 * exactly one insurance record.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types.SegurosProagro
{
    internal class HistoricoDoSeguroProagroTypeConfiguration : EntityTypeConfiguration<HistoricoDoSeguroProagro>
    {
        public HistoricoDoSeguroProagroTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.SeguroProagro)
                .WithMany()
                .HasForeignKey(q => q.IdSeguroProagro);
        }
    }
}
