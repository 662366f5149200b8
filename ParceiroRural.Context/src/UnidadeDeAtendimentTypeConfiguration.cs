/*
 * Service units live in table UnidadeAtendimento, and each requires one city and one region.
 * Associates must each belong to one unit. User-unit link rows join units to users.
 */
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class UnidadeDeAtendimentTypeConfiguration : EntityTypeConfiguration<UnidadeDeAtendimento> {
        public UnidadeDeAtendimentTypeConfiguration() {
            ToTable("UnidadeAtendimento");

            HasKey(q => q.Id);

            HasRequired(q => q.Cidade).WithMany().HasForeignKey(q => q.IdCidade);

            HasRequired(q => q.Regiao).WithMany().HasForeignKey(q => q.IdRegiao);
            
            HasMany(q => q.Associados).WithRequired().HasForeignKey(q => q.IdUnidadeAtendimento);
            
            // Naming the inverse navigation UnidadeDeAtendimento lets this match the user-side
            // link configuration, so both describe one relationship on IdUnidadeAtendimento.
            HasMany(q => q.UsuariosUnidadeDeAtendimento).WithRequired(q => q.UnidadeDeAtendimento).HasForeignKey(q => q.IdUnidadeAtendimento);
        }
    }
}
