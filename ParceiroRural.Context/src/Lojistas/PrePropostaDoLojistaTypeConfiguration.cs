/*
 * Central mapping for a retailer pre-proposal: keyed by Id, it must belong to one Lojista, may
 * point to a Proposta, UnidadeDeAtendimento, Associado and UsuarioQueCancelou, and owns four child
 * collections whose rows each carry IdPrePropostaDoLojista.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.Lojistas
{
    internal sealed class PrePropostaDoLojistaTypeConfiguration
        : EntityTypeConfiguration<PrePropostaDoLojista>
    {
        public PrePropostaDoLojistaTypeConfiguration()
        {
            HasKey(q => q.Id);

            // Optional, so IdProposta must be a nullable column and a pre-proposal can be saved
            // with no Proposta linked.
            HasOptional<Proposta>(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            HasOptional<UnidadeDeAtendimento>(q => q.UnidadeDeAtendimento)
                .WithMany()
                .HasForeignKey(q => q.IdUnidadeDeAtendimento);

            HasRequired<Lojista>(q => q.Lojista)
                .WithMany()
                .HasForeignKey(q => q.IdLojista);

            HasOptional<Associado>(q => q.Associado)
                .WithMany()
                .HasForeignKey(q => q.IdAssociado);

            HasOptional<Usuario>(q => q.UsuarioQueCancelou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueCancelou);

            // The children use WithRequired(), so each history, opinion, attachment and message
            // row must carry a valid IdPrePropostaDoLojista.
            HasMany(q => q.Historicos)
                .WithRequired()
                .HasForeignKey(q => q.IdPrePropostaDoLojista);

            HasMany(q => q.Pareceres)
                .WithRequired()
                .HasForeignKey(q => q.IdPrePropostaDoLojista);

            HasMany(q => q.AnexosDaPrePropostaDoLojista)
                .WithRequired()
                .HasForeignKey(q => q.IdPrePropostaDoLojista);

            HasMany(q => q.Mensagens)
                .WithRequired()
                .HasForeignKey(q => q.IdPrePropostaDoLojista);

            // Parecer is kept out of the model, so no column is read or written for it.
            Ignore(q => q.Parecer);
        }
    }
}
