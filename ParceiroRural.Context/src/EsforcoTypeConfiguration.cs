/*
 * Maps Esforco keyed by Id, linking each row to its Usuario and its Proposta; both links are
 * required, so neither foreign key may be null.
 */
namespace ParceiroRural.Context.Types
{
    using ParceiroRural.Domain.Esforcos;
    using System.Data.Entity.ModelConfiguration;

    internal sealed class EsforcoTypeConfiguration : EntityTypeConfiguration<Esforco>
    {
        public EsforcoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);
            HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);
        }
    }
}
