/*
 * Maps RegimeDeCriacao for Entity Framework 6, keyed by Id, with a DadosDaProposta collection
 * linked through a nullable IdRegimeDeCriacao, so those records may lack a regime.
 */
#nullable disable
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.RegimesDeCriacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RegimeDeCriacaoTypeConfiguration : EntityTypeConfiguration<RegimeDeCriacao>
    {
        public RegimeDeCriacaoTypeConfiguration()
        {
            HasKey(q => q.Id);

            //Coleções
            HasMany(q => q.DadosDaProposta).WithOptional().HasForeignKey(q => q.IdRegimeDeCriacao);
        }
    }
}
