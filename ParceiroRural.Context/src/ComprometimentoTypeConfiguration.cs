/*
 * Registers Comprometimento with Entity Framework, with Id as its primary key and all other
 * mappings left to conventions.
 */
using IronBug.Context;
using ParceiroRural.Domain.MundoAtual;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ComprometimentoTypeConfiguration : EntityTypeConfiguration<Comprometimento>
    {
        public ComprometimentoTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
