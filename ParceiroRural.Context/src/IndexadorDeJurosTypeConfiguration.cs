/*
 * Maps IndexadorDeJuros to the IndexadorJuro table, with Id as key, a length limit on the
 * description and a one-to-many link to loan types.
 */
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.TiposDeEmprestimos;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class IndexadorDeJurosTypeConfiguration : EntityTypeConfiguration<IndexadorDeJuros>
    {
        public IndexadorDeJurosTypeConfiguration()
        {
            // Without this call, the table name would come from Entity Framework's naming
            // convention for the class.
            ToTable("IndexadorJuro");

            HasKey(q => q.Id);

            // Descricao is capped at 200 characters, and longer values fail validation when the
            // context saves.
            Property(q => q.Descricao).HasMaxLength(200);

            // Each loan type must carry IdIndexadorJuros, and the loan type has no navigation back
            // to the indexer.
            HasMany(q => q.TiposDeEmprestimo).WithRequired().HasForeignKey(q => q.IdIndexadorJuros);
        }
    }
}
