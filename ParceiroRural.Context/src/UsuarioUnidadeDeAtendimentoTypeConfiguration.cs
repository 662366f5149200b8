/*
 * Maps the link rows between users and service units, each keyed by its own Id and requiring both
 * ends.
 */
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
            // Table name set explicitly, so it differs from the class name.
            this.ToTable("UsuarioUnidadeAtendimento");

            this.HasKey(q => q.Id);

            // Each link row needs an existing user and service unit; it is listed in their
            // UsuariosUnidadeDeAtendimento collections.
            this.HasRequired<Usuario>(q => q.Usuario)
                .WithMany(q => q.UsuariosUnidadeDeAtendimento)
                .HasForeignKey(q => q.IdUsuario);

            // The foreign key column is IdUnidadeAtendimento, without the De that the navigation
            // name has.
            this.HasRequired<UnidadeDeAtendimento>(q => q.UnidadeDeAtendimento)
                .WithMany(q => q.UsuariosUnidadeDeAtendimento)
                .HasForeignKey(q => q.IdUnidadeAtendimento);
        }
    }
}
