/*
 * Maps LimiteDeCreditoMundoAtual with Id as key, leaving table, columns and relationships to
 * Entity Framework conventions.
 */
using ParceiroRural.Domain.MundoAtual;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class LimiteDeCreditoMundoAtualTypeConfiguration : EntityTypeConfiguration<LimiteDeCreditoMundoAtual>
    {
        public LimiteDeCreditoMundoAtualTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
