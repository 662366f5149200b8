using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.MotivosDeDevolucao;

namespace ParceiroRural.Context.Types.MotivosDeDevolucaoDaAnaliseSureg
{
    internal sealed class MotivoDeDevolucaoTypeConfiguration : EntityTypeConfiguration<MotivoDeDevolucao>
    {
        public MotivoDeDevolucaoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // Every join row must point to a reason through IdMotivoDeDevolucao.
            HasMany(q => q.MotivosDeDevolucaoDaAnaliseSureg)
                .WithRequired()
                .HasForeignKey(q => q.IdMotivoDeDevolucao);
        }
    }
}
