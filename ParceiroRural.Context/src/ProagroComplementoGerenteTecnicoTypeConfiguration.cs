/*
 * Maps ProagroComplementoGerenteTecnico, linking it to one analysis request and one Perito and
 * exposing the Proagro records whose current complement it is.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Proagros;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroComplementoGerenteTecnicoTypeConfiguration : EntityTypeConfiguration<ProagroComplementoGerenteTecnico>
    {
        public ProagroComplementoGerenteTecnicoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // IdAnaliseSolicitacao is the required key to the analysis request, and many
            // complements may share one request.
            HasRequired(p => p.ProagroAnaliseSolicitacao).WithMany().HasForeignKey(p => p.IdAnaliseSolicitacao);

            // IdPerito must match an existing Perito, and one Perito can have many complements.
            HasRequired(p => p.Perito).WithMany().HasForeignKey(p => p.IdPerito);

            // Claims point here through their current-complement key, which is optional.
            HasMany(q => q.Proagros).WithOptional().HasForeignKey(q => q.IdComplementoGerenteTecnicoAtual);
        }
    }
}
