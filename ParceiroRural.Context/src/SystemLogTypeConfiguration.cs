/*
 * Maps SystemLog with Id as its key and nothing else configured, leaving its columns to Entity
 * Framework conventions.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.SystemLogs;

    #endregion

    internal class SystemLogTypeConfiguration : EntityTypeConfiguration<SystemLog> {
        public SystemLogTypeConfiguration() {
            this.HasKey(q => q.Id);
        }
    }
}
