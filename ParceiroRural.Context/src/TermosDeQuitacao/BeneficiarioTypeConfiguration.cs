/*
 * Maps the Beneficiario table used by TermoDeQuitacao: keyed by Id, with length caps on its text
 * columns and no navigation stored on this side.
 */
using ParceiroRural.Domain.TermosDeQuitacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.TermosDeQuitacao
{
    internal sealed class BeneficiarioTypeConfiguration
        : EntityTypeConfiguration<Beneficiario>
    {
        public BeneficiarioTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.Property(q => q.Nome)
                .HasMaxLength(255);

            // Documento and Cep share a 20-character cap; longer strings do not fit the column.
            this.Property(q => q.Documento)
                .HasMaxLength(20);

            this.Property(q => q.Endereco)
                .HasMaxLength(255);

            this.Property(q => q.Cidade)
                .HasMaxLength(255);

            this.Property(q => q.Cep)
                .HasMaxLength(20);

            // Bairro is capped at 100, below the 255 used for the other address fields.
            this.Property(q => q.Bairro)
                .HasMaxLength(100);

            // No column of this table points to the term; the term points here through
            // IdBeneficiario.
            this.Ignore(q => q.TermoDeQuitacao);
        }
    }
}
