/*
 * Maps TentativaDeAcesso with Id as its key and caps the Ip column at 200 characters, which is
 * enough for textual IPv4 or IPv6 addresses.
 */
using ParceiroRural.Domain.Autenticacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class TentativaDeAcessoTypeConfiguration : EntityTypeConfiguration<TentativaDeAcesso>
    {
        public TentativaDeAcessoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.Property(q => q.Ip)
                .HasMaxLength(200);
        }
    }
}
