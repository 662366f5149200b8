/*
 * Maps Menu with Id as key, its Permissoes collection, and three properties kept out of storage.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Permissoes;

namespace ParceiroRural.Context.Types
{
    internal sealed class MenuTypeConfiguartion: EntityTypeConfiguration<Menu>
    {
        public MenuTypeConfiguartion()
        {
            HasKey(q => q.Id);

            // Each Permissao in the collection must have a menu, stored in its IdMenu.
            HasMany(q => q.Permissoes).WithRequired().HasForeignKey(q => q.IdMenu);

            // No columns are created for these three, so their values are not persisted.
            Ignore(q => q.QueryString);
            Ignore(q => q.Ordem);
            Ignore(q => q.AtualizarParaKitImpresso);
        }
    }
}
