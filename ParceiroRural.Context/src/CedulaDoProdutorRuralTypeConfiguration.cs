/*
 * Maps CedulaDoProdutorRural as an optional one-to-one extension of Proposta that shares its key,
 * plus optional links to TipoDeAnimal and TipoDeCultura.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.CedulasDeProdutorRural;

    #endregion

    internal sealed class CedulaDoProdutorRuralTypeConfiguration :
        EntityTypeConfiguration<CedulaDoProdutorRural> {
        public CedulaDoProdutorRuralTypeConfiguration() {
            // IdProposta is both the primary key and the foreign key to Proposta, so each Proposta
            // has at most one CedulaDoProdutorRural.
            this.HasKey(q => q.IdProposta);

            // The key value comes from the related Proposta rather than from the database.
            this.Property(q => q.IdProposta).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.HasRequired(q => q.Proposta)
                .WithOptional(qq => qq.CedulaDoProdutorRural);

            // The optional links make IdTipoDeAnimal and IdTipoDeCultura nullable, so either, both
            // or neither may be set.
            this.HasOptional(q => q.TipoDeAnimal)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeAnimal);

            this.HasOptional(q => q.TipoDeCultura)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeCultura);
        }
    }
}
