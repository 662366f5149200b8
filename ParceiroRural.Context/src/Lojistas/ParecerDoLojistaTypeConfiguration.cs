/*
 * Entity Framework fluent mapping for opinions on a retailer pre-proposal, keyed by Id, each
 * requiring an existing pre-proposal and a user.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.Lojistas
{
    internal sealed class ParecerDoLojistaTypeConfiguration
        : EntityTypeConfiguration<ParecerDoLojista>
    {
        public ParecerDoLojistaTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired<PrePropostaDoLojista>(q => q.PrePropostaDoLojista)
                .WithMany()
                .HasForeignKey(q => q.IdPrePropostaDoLojista);

            // Required: an opinion row cannot be saved unless IdUsuario points at an existing
            // user.
            this.HasRequired<Usuario>(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);
        }
    }
}
