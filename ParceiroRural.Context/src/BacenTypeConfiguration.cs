/*
 * Maps Bacen with Id as its key and configures nothing else, leaving its columns to conventions.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.MundoAtual;

    #endregion

    internal sealed class BacenTypeConfiguration : EntityTypeConfiguration<Bacen> {
        public BacenTypeConfiguration() {
            this.HasKey(q => q.Id);
        }
    }
}
