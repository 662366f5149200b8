/*
 * Maps HistoricoDaAnaliseTecnica onto the HistoricoAnaliseTecnica table with key Id. Its Anexos
 * and Matriculas collections are configured from the child side, in the two history link
 * configurations.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal sealed class HistoricoDaAnaliseTecnicaTypeConfiguration : EntityTypeConfiguration<HistoricoDaAnaliseTecnica>
    {
        public HistoricoDaAnaliseTecnicaTypeConfiguration()
        {
            ToTable("HistoricoAnaliseTecnica");

            HasKey(q => q.Id);
        }
    }
}
