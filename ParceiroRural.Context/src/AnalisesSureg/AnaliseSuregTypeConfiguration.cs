/*
 * Maps AnaliseSureg as a one-to-one dependent of Proposta that shares its key, with a required
 * collaborator, optional lookups, child collections and a many-to-many set of production systems.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class AnaliseSuregTypeConfiguration : EntityTypeConfiguration<AnaliseSureg>
    {
        public AnaliseSuregTypeConfiguration()
        {
            // The key is the owning Proposta's key, so the database must not generate it and an
            // AnaliseSureg can only be saved for an existing Proposta.
            HasKey(q => q.IdProposta);
            Property(q => q.IdProposta).HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            // Proposta is the principal: a Proposta may have no analysis, but each analysis has
            // exactly one Proposta.
            HasRequired(q => q.Proposta).WithOptional(q => q.AnaliseSureg);
            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaborador);
            HasOptional(q => q.TipoDeSeguro).WithMany().HasForeignKey(q => q.IdTipoDeSeguro);
            HasOptional(q => q.TipoDeInstrumentoDeCredito).WithMany().HasForeignKey(q => q.IdTipoDeInstrumentoDeCredito);
            HasOptional(q => q.Empreendimento).WithMany().HasForeignKey(q => q.IdEmpreendimento);
            // The coordinator analysis is the dependent here, so it takes this analysis's key and
            // at most one exists per AnaliseSureg.
            HasOptional(q => q.AnaliseCoordenador).WithRequired(q => q.AnaliseSureg);
            HasOptional(q => q.HistoricoDaProposta).WithMany().HasForeignKey(q => q.IdHistoricoProposta);

            // Capacity history may exist with a null IdAnaliseSureg; instalments, return reasons,
            // attachments, signers and history rows may not.
            HasMany(q => q.Parcelas).WithRequired().HasForeignKey(q => q.IdAnaliseSureg);
            HasMany(q => q.AnalisesSuregAnexo).WithRequired().HasForeignKey(q => q.IdAnaliseSureg);
            HasMany(q => q.Assinantes).WithRequired().HasForeignKey(q => q.IdAnaliseSureg);
            HasMany(q => q.HistoricosDaAnaliseSureg).WithRequired().HasForeignKey(q => q.IdAnaliseSureg);
            HasMany(q => q.HistoricosDaCapacidadeDePagamento).WithOptional().HasForeignKey(q => q.IdAnaliseSureg);
            HasMany(q => q.MotivosDeDevolucaoDaAnaliseDaSureg).WithRequired().HasForeignKey(q => q.IdAnaliseSureg);

            // The join table has no entity class; adding to or removing from SistemasDeProducao
            // writes its rows, with IdAnaliseSureg holding this analysis's key.
            HasMany(q => q.SistemasDeProducao)
                .WithMany(q => q.AnalisesSureg)
                .Map(c =>
                {
                    c.MapLeftKey("IdAnaliseSureg");
                    c.MapRightKey("IdSistemaDeProducao");
                    c.ToTable("AnaliseSuregSistemaDeProducao");
                });
        }
    }
}
