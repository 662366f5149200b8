/*
 * Maps EmpresaDeRevenda for Entity Framework, declaring only Id as the key and leaving the rest to
 * conventions.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.EmpresasDeRevenda;

    internal sealed class EmpresaDeRevendaTypeConfiguration : EntityTypeConfiguration<EmpresaDeRevenda>
    {
        public EmpresaDeRevendaTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
