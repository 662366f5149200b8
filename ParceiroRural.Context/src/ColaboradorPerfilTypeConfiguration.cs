/*
 * Maps ColaboradorPerfil with Id as its key and a required link to its Colaborador, which makes
 * IdColaborador non-nullable.
 */
using IronBug.Context;
using ParceiroRural.Domain.Contas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ColaboradorPerfilTypeConfiguration : EntityTypeConfiguration<ColaboradorPerfil>
    {
        public ColaboradorPerfilTypeConfiguration()
        {
            HasKey(q => q.Id);

            // WithMany() names no collection here; the Colaborador side maps Perfis over the same
            // IdColaborador.
            HasRequired(q => q.Colaborador)
                .WithMany()
                .HasForeignKey(q => q.IdColaborador);
        }
    }
}
