/*
 * Maps AssociadoSocioambientalEmbargado with Id as its key and no relationships; nothing else
 * about the type is configured here.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.MundoAtual;

    #endregion

    internal sealed class AssociadoSocioambientalEmbargadoTypeConfiguration :
        EntityTypeConfiguration<AssociadoSocioambientalEmbargado> {
        public AssociadoSocioambientalEmbargadoTypeConfiguration() {
            this.HasKey(q => q.Id);
        }
    }
}
