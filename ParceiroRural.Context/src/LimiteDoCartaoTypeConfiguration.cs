/*
 * Maps LimiteDoCartao with Id as its only explicit setting; other columns follow Entity Framework
 * conventions.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Context.Types
{
    internal sealed class LimiteDoCartaoTypeConfiguration: EntityTypeConfiguration<LimiteDoCartao>
    {
        public LimiteDoCartaoTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
