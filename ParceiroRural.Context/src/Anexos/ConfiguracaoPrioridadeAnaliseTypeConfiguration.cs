/*
 * Maps ConfiguracaoPrioridadeAnalise with StatusAnexo as primary key, so at most one row exists
 * per status value; Cor is optional and limited to seven characters.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Context.Types.Anexos
{
    internal sealed class ConfiguracaoPrioridadeAnaliseTypeConfiguration : EntityTypeConfiguration<ConfiguracaoPrioridadeAnalise>
    {
        public ConfiguracaoPrioridadeAnaliseTypeConfiguration()
        {
            HasKey(q => q.StatusAnexo);

            Property(q => q.Cor).HasMaxLength(7);
        }
    }
}
