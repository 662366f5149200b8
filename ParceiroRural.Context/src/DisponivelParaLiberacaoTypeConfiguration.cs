/*
 * Maps DisponivelParaLiberacao for Entity Framework with Id as its key and leaves everything else
 * to conventions.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.MundoAtual;

    internal sealed class DisponivelParaLiberacaoTypeConfiguration : EntityTypeConfiguration<DisponivelParaLiberacao>
    {
        public DisponivelParaLiberacaoTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
