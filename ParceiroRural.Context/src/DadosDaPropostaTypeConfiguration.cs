/*
 * Maps DadosDaProposta, which is keyed by IdProposta rather than by an Id of its own.
 */
namespace ParceiroRural.Context.Types
{
    using ParceiroRural.Domain.Propostas;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;

    internal sealed class DadosDaPropostaTypeConfiguration : EntityTypeConfiguration<DadosDaProposta>
    {
        public DadosDaPropostaTypeConfiguration()
        {
            HasKey(q => q.IdProposta);
            // DatabaseGeneratedOption.None stops the database from generating the key, so
            // IdProposta must be set before saving.
            Property(q => q.IdProposta).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // RegimeDeCriacao is optional, so IdRegimeDeCriacao may be null.
            HasOptional(q => q.RegimeDeCriacao)
                .WithMany()
                .HasForeignKey(q => q.IdRegimeDeCriacao);
        }
    }
}
