/*
 * Maps Loja by Id and ties each of its Lojistas to it through a required IdLoja foreign key.
 */
using ParceiroRural.Domain.Lojistas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.Lojistas
{
    internal sealed class LojaTypeConfiguration
        : EntityTypeConfiguration<Loja>
    {
        public LojaTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasMany(q => q.Lojistas)
                .WithRequired()
                .HasForeignKey(q => q.IdLoja);
        }
    }
}
