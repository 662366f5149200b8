/*
 * Entity Framework fluent mapping for pre-proposal history rows: keyed by Id, each row must point
 * to one existing pre-proposal and one user.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.Lojistas
{
    internal sealed class HistoricoDaPrePropostaDoLojistaTypeConfiguration
        : EntityTypeConfiguration<HistoricoDaPrePropostaDoLojista>
    {
        public HistoricoDaPrePropostaDoLojistaTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired<PrePropostaDoLojista>(q => q.PrePropostaDoLojista)
                .WithMany()
                .HasForeignKey(q => q.IdPrePropostaDoLojista);

            // Usuario exposes no collection of these rows, hence the empty WithMany().
            HasRequired<Usuario>(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);
        }
    }
}
