/*
 * Maps Movimentacao, keyed by Id, to a required CapacidadeDePagamento through
 * IdCapacidadeDePagamento.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.CapacidadesDePagamento;

namespace ParceiroRural.Context.Types
{
    internal sealed class MovimentacaoTypeConfiguration : EntityTypeConfiguration<Movimentacao>
    {
        public MovimentacaoTypeConfiguration()
        {
            HasKey(q => q.Id);
            // The column is sized to 50 characters, so longer descriptions will not fit.
            Property(q => q.Descricao).HasMaxLength(50);

            HasRequired(q => q.CapacidadeDePagamento).WithMany().HasForeignKey(q => q.IdCapacidadeDePagamento);
        }
    }
}
