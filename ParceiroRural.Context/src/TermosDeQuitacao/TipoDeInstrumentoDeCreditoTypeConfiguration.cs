using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.TermosDeQuitacao;

namespace ParceiroRural.Context.Types.TermosDeQuitacao
{
    /// <summary>
    /// Catalog of credit instrument types. Analyses may point to a type or leave it empty;
    /// discharged debts always point to one.
    /// </summary>
    internal sealed class TipoDeInstrumentoDeCreditoTypeConfiguration : EntityTypeConfiguration<TipoDeInstrumentoDeCredito>
    {
        public TipoDeInstrumentoDeCreditoTypeConfiguration()
        {
            HasKey(q => q.Id);

            Property(q => q.Descricao)
              .HasMaxLength(255);

            // The relationship is optional, so IdTipoDeInstrumentoDeCredito on an analysis may be
            // null.
            HasMany(q => q.AnalisesSureg)
                .WithOptional()
                .HasForeignKey(q => q.IdTipoDeInstrumentoDeCredito);

            // A debt's IdTipoDeInstrumentoDeCredito is required.
            HasMany(q => q.DividasLiquidadas)
                .WithRequired(q => q.TipoDeInstrumentoDeCredito)
                .HasForeignKey(q => q.IdTipoDeInstrumentoDeCredito);
        }
    }
}
