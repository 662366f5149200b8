/*
 * Registers Configuracao with Entity Framework, with Id as its primary key and all other mappings
 * left to conventions.
 */
using IronBug.Context;
using ParceiroRural.Domain.Configuracoes;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ConfiguracaoTypeConfiuration : EntityTypeConfiguration<Configuracao>
    {
        public ConfiguracaoTypeConfiuration()
        {
            HasKey(q => q.Id);
        }
    }
}
