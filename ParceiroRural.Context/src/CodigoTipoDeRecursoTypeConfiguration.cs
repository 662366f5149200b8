/*
 * Maps CodigoTipoDeRecurso with Id as its key and limits Codigo to four characters.
 */
using IronBug.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class CodigoTipoDeRecursoTypeConfiguration : EntityTypeConfiguration<CodigoTipoDeRecurso>
    {
        public CodigoTipoDeRecursoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // The limit sets the column size, and EF validation rejects longer strings when
            // changes are saved.
            Property(q => q.Codigo)
                .HasMaxLength(4);
        }
    }
}
