/*
 * Maps DividaLiquidada with a 50-character title number and two date-only columns. It also has an
 * optional one-to-one TermoDeQuitacao and a required credit instrument type.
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

            // The SQL "date" type stores no time, so a DateTime's time of day is lost on save and
            // read back as midnight.
            this.Property(q => q.DataDaCelebracao)
                .HasColumnType("date");

            this.Property(q => q.DataDeVencimento)
                .HasColumnType("date");

            this.HasOptional(q => q.TermoDeQuitacao)
                .WithRequired();

            // IdTipoDeInstrumentoDeCredito is non-nullable, so every settled debt must reference
            // an existing instrument type.
            this.HasRequired(q => q.TipoDeInstrumentoDeCredito)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeInstrumentoDeCredito);
        }
    }
}
