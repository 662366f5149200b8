using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class ParcelaDeVencimentoTypeConfiguration : EntityTypeConfiguration<ParcelaDeVencimento>
    {
        public ParcelaDeVencimentoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // Required here, as AnaliseSureg maps the same key as required; the two
            // declarations of IdAnaliseSureg agree.
            HasRequired(q => q.AnaliseSureg).WithMany().HasForeignKey(q => q.IdAnaliseSureg);
        }
    }
}
