/*
 * Maps AgrupamentoDeAnexoNecessario with a many-to-many link to AnexoNecessario, so neither side
 * holds a foreign key and membership lives in its own join table.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.AnexosNecessarios;

namespace ParceiroRural.Context.Types.AnexosNecessarios
{
    internal sealed class AgrupamentoDeAnexoNecessarioTypeConfiguration : EntityTypeConfiguration<AgrupamentoDeAnexoNecessario>
    {
        public AgrupamentoDeAnexoNecessarioTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasMany(q => q.AnexosNecessarios)
                .WithMany(q => q.AgrupamentosDeAnexoNecessario)
                .Map(c =>
                    {
                        // The left key is this grouping's Id and the right key the
                        // AnexoNecessario's Id; each pair is one row of
                        // ItemDoAgrupamentoDeAnexoNecessario.
                        c.MapLeftKey("IdAgrupamentoDeAnexoNecessario");
                        c.MapRightKey("IdAnexoNecessario");
                        c.ToTable("ItemDoAgrupamentoDeAnexoNecessario");
                    });
        }
    }
}
