/*
 * Maps settled debts for TermoDeQuitacao: keyed by Id, title number capped at 50 characters, both
 * dates stored as SQL date, and each debt bound to one credit instrument type.
 */
using ParceiroRural.Domain.TermosDeQuitacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.TermosDeQuitacao
{
    internal sealed class DividaLiquidadaTypeConfiguration
        : EntityTypeConfiguration<DividaLiquidada>
    {
        public DividaLiquidadaTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.Property(q => q.NumeroDoTitulo)
                .HasMaxLength(50);

            // The date column type keeps only the calendar day; any time part of the DateTime is
            // lost on save.
            this.Property(q => q.DataDaCelebracao)
                .HasColumnType("date");

            this.Property(q => q.DataDeVencimento)
                .HasColumnType("date");

            // No column of this table points to the term; the term points here through
            // IdDividaLiquidada.
            this.Ignore(q => q.TermoDeQuitacao);

            this.HasRequired(q => q.TipoDeInstrumentoDeCredito)
                .WithMany(q => q.DividasLiquidadas)
                .HasForeignKey(q => q.IdTipoDeInstrumentoDeCredito);
        }
    }
}
