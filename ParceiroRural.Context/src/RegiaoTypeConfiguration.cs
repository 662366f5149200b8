/*
 * Maps Regiao and its UnidadesDeAtendimento. Each service unit must carry a non-nullable IdRegiao,
 * so every unit belongs to exactly one region.
 */
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Regioes;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RegiaoTypeConfiguration : EntityTypeConfiguration<Regiao>
    {
        public RegiaoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasMany(q => q.UnidadesDeAtendimento)
                .WithRequired()
                .HasForeignKey(q => q.IdRegiao);
        }
    }
}
