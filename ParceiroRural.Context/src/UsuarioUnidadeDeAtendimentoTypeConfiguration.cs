using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class UsuarioUnidadeDeAtendimentoTypeConfiguration
        : EntityTypeConfiguration<UsuarioUnidadeDeAtendimento>
    {
        public UsuarioUnidadeDeAtendimentoTypeConfiguration()
        {
            // Table name is set explicitly, so the table is "UsuarioUnidadeAtendimento" rather
            // than the name EF would infer from the class.
            this.ToTable("UsuarioUnidadeAtendimento");

            this.HasKey(q => q.Id);

            // Each link row needs an existing user and service unit; WithMany() leaves no
            // collection on either side.
            this.HasRequired<Usuario>(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);

            this.HasRequired<UnidadeDeAtendimento>(q => q.UnidadeDeAtendimento)
                .WithMany()
                .HasForeignKey(q => q.IdUnidadeAtendimento);
        }
    }
}
