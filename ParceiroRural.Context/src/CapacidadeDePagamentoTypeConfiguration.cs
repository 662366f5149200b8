/*
 * Maps CapacidadeDePagamento for Entity Framework 6. Its key is the proposal id, which the
 * application supplies. It has two required child collections, movements and history entries, and
 * each links back through IdCapacidadeDePagamento.
 */
using IronBug.Context;
using ParceiroRural.Domain.CapacidadesDePagamento;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class CapacidadeDePagamentoTypeConfiguration : EntityTypeConfiguration<CapacidadeDePagamento>
    {
        public CapacidadeDePagamentoTypeConfiguration()
        {
            HasKey(q => q.IdProposta);

            // With DatabaseGeneratedOption.None, EF sends the key value on insert, so IdProposta
            // must be set before saving.
            Property(q => q.IdProposta)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            HasMany(q => q.Movimentacoes)
                .WithRequired()
                .HasForeignKey(q => q.IdCapacidadeDePagamento);

            HasMany(q => q.HistoricosDaCapacidadeDePagamento)
                .WithRequired()
                .HasForeignKey(q => q.IdCapacidadeDePagamento);
        }
    }
}
