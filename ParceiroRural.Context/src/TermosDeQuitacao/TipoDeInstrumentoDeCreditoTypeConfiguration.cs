using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.TermosDeQuitacao;

namespace ParceiroRural.Context.Types.TermosDeQuitacao
{
    /// <summary>
    /// Catalog of credit instrument types. Analyses and discharged debts may point to a type or
    /// leave it empty.
    /// </summary>
    internal sealed class TipoDeInstrumentoDeCreditoTypeConfiguration : EntityTypeConfiguration<TipoDeInstrumentoDeCredito>
    {
        public TipoDeInstrumentoDeCreditoTypeConfiguration()
        {
            HasKey(q => q.Id);

            Property(q => q.Descricao)
              .HasMaxLength(255);

            // The relationship is optional, so IdTipoDeInstrumentoDeCredito on an analysis or a
            // debt may be null.
            HasMany(q => q.AnalisesSureg)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeInstrumentoDeCredito);

            HasMany(q => q.DividasLiquidadas)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeInstrumentoDeCredito);
        }
    }
}
