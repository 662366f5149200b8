/*
 * Maps Registro rows, each tied to exactly one TermoDeQuitacao through a required
 * IdTermoDeQuitacao, with Numero, Matricula and Livro capped at 255 characters.
 */
using ParceiroRural.Domain.TermosDeQuitacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.TermosDeQuitacao
{
    internal sealed class RegistroTypeConfiguration
        : EntityTypeConfiguration<Registro>
    {
        public RegistroTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.Property(q => q.Numero)
                .HasMaxLength(255);

            this.Property(q => q.Matricula)
                .HasMaxLength(255);

            this.Property(q => q.Livro)
                .HasMaxLength(255);

            // WithMany() lets one term own several Registro rows without a collection on the term.
            this.HasRequired(q => q.TermoDeQuitacao)
                .WithMany()
                .HasForeignKey(q => q.IdTermoDeQuitacao);
        }
    }
}
