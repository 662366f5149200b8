/*
 * Maps Revenda for Entity Framework 6: a required Vendedor, optional links to Proposta,
 * UsuarioQueCancelou and UnidadeDeAtendimento, and two child collections whose items cannot exist
 * without their Revenda.
 */
#nullable disable
using ParceiroRural.Domain.Revendas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RevendaTypeConfiguration : EntityTypeConfiguration<Revenda>
    {
        public RevendaTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.Vendedor).WithMany().HasForeignKey(q => q.IdVendedor);
            // These three foreign keys may be null, so a Revenda can be saved with no Proposta, no
            // cancelling user and no unit.
            HasOptional(q => q.Proposta).WithMany().HasForeignKey(q => q.IdProposta);
            HasOptional(q => q.UsuarioQueCancelou).WithMany().HasForeignKey(q => q.IdUsuarioQueCancelou);
            HasOptional(q => q.UnidadeDeAtendimento).WithMany().HasForeignKey(q => q.IdUnidadeAtendimento);

            //Coleções
            HasMany(q => q.RevendasAnexo).WithRequired().HasForeignKey(q => q.IdRevenda);
            HasMany(q => q.Mensagens).WithRequired().HasForeignKey(q => q.IdRevenda);
        }
    }
}
