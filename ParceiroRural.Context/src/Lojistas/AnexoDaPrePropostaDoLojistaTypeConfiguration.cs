/*
 * Entity Framework fluent mapping for the link rows between a retailer pre-proposal and a stored
 * attachment, keyed by Id, with both foreign keys required.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Lojistas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.Lojistas
{
    internal sealed class AnexoDaPrePropostaDoLojistaTypeConfiguration
        : EntityTypeConfiguration<AnexoDaPrePropostaDoLojista>
    {
        public AnexoDaPrePropostaDoLojistaTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired<PrePropostaDoLojista>(q => q.PrePropostaDoLojista)
                .WithMany()
                .HasForeignKey(q => q.IdPrePropostaDoLojista);

            // WithMany() with no argument gives Anexo no collection back to these rows.
            HasRequired<Anexo>(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
