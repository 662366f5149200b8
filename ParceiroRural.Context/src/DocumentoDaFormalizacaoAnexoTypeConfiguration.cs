/*
 * Maps DocumentoDaFormalizacaoAnexo keyed by Id, linking each document to its
 * PreFormalisticaBndes, its Anexo, the user who attached it and, optionally, the user who analysed
 * it.
 */
namespace ParceiroRural.Context.Types
{
    using ParceiroRural.Domain.PreFormalisticasBndes;
    using System.Data.Entity.ModelConfiguration;

    internal sealed class DocumentoDaFormalizacaoAnexoTypeConfiguration : EntityTypeConfiguration<DocumentoDaFormalizacaoAnexo>
    {
        public DocumentoDaFormalizacaoAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.PreFormalisticaBndes)
                .WithMany()
                .HasForeignKey(q => q.IdPreFormalisticaBndes);
            // UsuarioQueAnexou and UsuarioQueAnalisou are two separate foreign keys to users, each
            // mapped on its own.
            HasRequired(q => q.UsuarioQueAnexou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueAnexou);
            // Optional, so IdUsuarioQueAnalisou may be null and the document can be saved without
            // an analysing user.
            HasOptional(q => q.UsuarioQueAnalisou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueAnalisou);
            HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
