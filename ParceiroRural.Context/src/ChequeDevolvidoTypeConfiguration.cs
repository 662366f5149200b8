/*
 * Registers ChequeDevolvido with Entity Framework, with Id as its primary key and all other
 * mappings left to conventions.
 */
using IronBug.Context;
using ParceiroRural.Domain.MundoAtual;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ChequeDevolvidoTypeConfiguration : EntityTypeConfiguration<ChequeDevolvido>
    {
        public ChequeDevolvidoTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
