/*
 * Maps PreFormalisticaBndes, whose key is the proposal id rather than a generated value. It links
 * to a required Usuario and owns four child collections, each pointing back through
 * IdPreFormalisticaBndes.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Context.Types
{
    internal sealed class PreFormalisticaBndesTypeConfiguration: EntityTypeConfiguration<PreFormalisticaBndes>
    {
        public PreFormalisticaBndesTypeConfiguration()
        {
            HasKey(q => q.IdProposta);
            // The database does not generate this key, so IdProposta must be set before insert.
            Property(q => q.IdProposta).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            HasRequired(q => q.Usuario).WithMany().HasForeignKey(q => q.IdUsuario);
            // Every child in these four collections needs IdPreFormalisticaBndes, which holds the
            // parent's IdProposta value.
            HasMany(q => q.ApontamentosDaSegundaAnaliseNaGopBndes).WithRequired().HasForeignKey(q => q.IdPreFormalisticaBndes);
            HasMany(q => q.ApontamentosDaPrimeiraAnaliseNaGopBndes).WithRequired().HasForeignKey(q => q.IdPreFormalisticaBndes);
            HasMany(q => q.AnexosPreFormalisticaBndes).WithRequired().HasForeignKey(q => q.IdPreFormalisticaBndes);
            HasMany(q => q.DocumentosDaFormalizacao).WithRequired().HasForeignKey(q => q.IdPreFormalisticaBndes);
        }
    }
}
