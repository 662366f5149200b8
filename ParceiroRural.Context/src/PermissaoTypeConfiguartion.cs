/*
 * Maps Permissao by Id and requires each one to belong to a Menu through IdMenu.
 */
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.Permissoes;

namespace ParceiroRural.Context.Types
{
    internal sealed class PermissaoTypeConfiguartion: EntityTypeConfiguration<Permissao>
    {
        public PermissaoTypeConfiguartion()
        {
            HasKey(q => q.Id);
            
            HasRequired(q => q.Menu).WithMany().HasForeignKey(q => q.IdMenu);
        }
    }
}
