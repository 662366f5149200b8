/*
 * Maps Kit as a one-to-one extension of a proposal: the kit's key is the proposal id, and it links
 * a Colaborador, an optional file and three child collections.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Dossies;

namespace ParceiroRural.Context.Types
{
    internal sealed class KitTypeConfiguration : EntityTypeConfiguration<Kit>
    {
        public KitTypeConfiguration()
        {
            HasKey(q => q.IdProposta);

            // The key comes from the proposal, so the database must not generate it, and the value
            // has to be set before insert.
            Property(q => q.IdProposta).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Shared primary key: a kit cannot exist without its proposal, while a proposal may
            // have no kit.
            HasRequired(q => q.Proposta).WithOptional();

            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaborador);

            // The file entity shares the kit's key and points back through its Kit navigation.
            HasOptional(q => q.ArquivoKit).WithRequired(q => q.Kit);

            // History, attachment and DossiesFisicos rows all hold the proposal id in IdKit.
            HasMany(q => q.HistoricosDoKit).WithRequired().HasForeignKey(q => q.IdKit);

            HasMany(q => q.KitsAnexo).WithRequired().HasForeignKey(q => q.IdKit);

            HasMany(q => q.DossiesFisicos).WithRequired().HasForeignKey(q => q.IdKit);

        }
    }
}
