/*
 * Maps DeclaracaoDeResponsabilidadeAmbiental as a one-to-one extension of Cidade, keyed by
 * IdCidade, with its file-related properties kept out of the table.
 */
namespace ParceiroRural.Context.Types
{
    using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;

    internal sealed class DeclaracaoDeResponsabilidadeAmbientalTypeConfiguration : EntityTypeConfiguration<DeclaracaoDeResponsabilidadeAmbiental>
    {
        public DeclaracaoDeResponsabilidadeAmbientalTypeConfiguration()
        {
            HasKey(q => q.IdCidade);

            // The key comes from the city and is not generated by the database, so IdCidade must
            // be set before saving.
            Property(q => q.IdCidade).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Each declaration needs a Cidade, while a Cidade may have none; the primary key
            // IdCidade doubles as the shared key of the pair.
            HasRequired(q => q.Cidade)
                .WithOptional();

            // These five properties are ignored, so Entity Framework neither stores nor loads
            // them.
            Ignore(q => q.Container);
            Ignore(q => q.Reference);
            Ignore(q => q.Extension);
            Ignore(q => q.ContentType);
            Ignore(q => q.Base64);
        }
    }
}
