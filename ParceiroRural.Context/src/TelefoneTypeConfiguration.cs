/*
 * Telefone rows use Id as key and hold Numero in up to 18 characters. Each phone must belong to
 * one user through a non-nullable IdUsuario.
 */
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class TelefoneTypeConfiguration : EntityTypeConfiguration<Telefone> {
        public TelefoneTypeConfiguration() {
            HasKey(q => q.Id);
            Property(q => q.Numero).HasMaxLength(18);
            
            HasRequired(q => q.Usuario).WithMany().HasForeignKey(q => q.IdUsuario);
        }
    }
}
