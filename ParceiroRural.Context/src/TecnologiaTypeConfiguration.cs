/*
 * Maps TecnologiaDoTipoDeCultura with key Id and a required link to one TipoDeCultura through
 * IdTipoCultura.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;

    #endregion

    public sealed class TecnologiaTypeConfiguration : EntityTypeConfiguration<TecnologiaDoTipoDeCultura> {
        public TecnologiaTypeConfiguration() {
            this.HasKey(q => q.Id);

            // The foreign key property here is IdTipoCultura, not the IdTipoDeCultura name that
            // CedulaDoProdutorRural uses.
            this.HasRequired(q => q.TipoDeCultura)
                .WithMany()
                .HasForeignKey(q => q.IdTipoCultura);
        }
    }
}
