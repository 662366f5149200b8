using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.MotivosDeDevolucao;

namespace ParceiroRural.Context.Types.MotivosDeDevolucaoDaAnaliseSureg
{
    internal sealed class MotivoDeDevolucaoTypeConfiguration : EntityTypeConfiguration<MotivoDeDevolucao>
    {
        public MotivoDeDevolucaoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // Every join row must point to a reason through IdMotivoDeDevolucao; its MotivoDeDevolucao is
            // that reason.
            HasMany(q => q.MotivosDeDevolucaoDaAnaliseSureg)
                .WithRequired(q => q.MotivoDeDevolucao)
                .HasForeignKey(q => q.IdMotivoDeDevolucao);
        }
    }
}
