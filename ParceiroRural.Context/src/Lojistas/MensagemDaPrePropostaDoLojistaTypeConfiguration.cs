/*
 * Maps pre-proposal messages by key only; their link to the pre-proposal is declared through the
 * Mensagens collection in the pre-proposal configuration.
 */
using ParceiroRural.Domain.Lojistas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.Lojistas
{
    internal sealed class MensagemDaPrePropostaDoLojistaTypeConfiguration
        : EntityTypeConfiguration<MensagemDaPrePropostaDoLojista>
    {
        public MensagemDaPrePropostaDoLojistaTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
