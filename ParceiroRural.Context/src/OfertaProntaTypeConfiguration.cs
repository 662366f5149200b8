/*
 * Maps OfertaPronta: keyed by Id, it must point to a Proposta and a TipoDeEmprestimo, may point to
 * a Usuario, and owns a collection of Anexos.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Context.Types
{
    internal sealed class OfertaProntaTypeConfiguration: EntityTypeConfiguration<OfertaPronta>
    {
        public OfertaProntaTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Proposta).WithMany().HasForeignKey(q => q.IdProposta);
            HasRequired(q => q.TipoDeEmprestimo).WithMany().HasForeignKey(q => q.IdTipoDeEmprestimo);
            // Optional link, so IdUsuario may be null and an offer can exist without a user.
            HasOptional(q => q.Usuario).WithMany().HasForeignKey(q => q.IdUsuario);
            // Each item in Anexos must set IdOfertaPronta, and the item type has no navigation
            // back to the offer.
            HasMany(q => q.Anexos).WithRequired().HasForeignKey(q => q.IdOfertaPronta);
        }
    }
}
