/*
 * Configures how Associado rows relate to other tables: a required city and UnidadeDeAtendimento,
 * an optional one-to-one Excecao, and child collections of proposals, guarantors, attachments and
 * simplified renewals whose foreign key is IdAssociado. Required links make the foreign key
 * non-nullable, while optional links allow null.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Excecoes;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class AssociadoTypeConfiguration : EntityTypeConfiguration<Associado>
    {
        public AssociadoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Cidade)
                .WithMany()
                .HasForeignKey(q => q.IdCidade);

            this.HasRequired(q => q.UnidadeDeAtendimento)
                .WithMany()
                .HasForeignKey(q => q.IdUnidadeAtendimento);

            // One-to-one with a shared key: Excecao is the dependent, so its own primary key is
            // also its foreign key to Associado, and an associate has at most one Excecao.
            this.HasOptional(q => q.Excecao)
                .WithRequired(q => q.Associado);

            this.HasMany(q => q.Propostas)
                .WithRequired()
                .HasForeignKey(q => q.IdAssociado);

            // Guarantors and attachments may have a null IdAssociado, unlike proposals and
            // renewals, which must belong to an associate.
            this.HasMany(q => q.Avalistas)
                .WithOptional()
                .HasForeignKey(q => q.IdAssociado);

            this.HasMany(q => q.Anexos)
                .WithOptional()
                .HasForeignKey(q => q.IdAssociado);

            this.HasMany(q => q.RenovacoesSimplificadas)
                .WithRequired()
                .HasForeignKey(q => q.IdAssociado);
        }
    }
}
