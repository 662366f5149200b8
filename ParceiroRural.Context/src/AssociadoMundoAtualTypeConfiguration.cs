/*
 * Maps the AssociadoMundoAtual entity with Id as its primary key; relationships and column
 * settings are left to conventions.
 */
using ParceiroRural.Domain.MundoAtual;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class AssociadoMundoAtualTypeConfiguration : EntityTypeConfiguration<AssociadoMundoAtual>
    {
        public AssociadoMundoAtualTypeConfiguration()
        {
            this.HasKey(q => q.Id);
        }
    }
}
