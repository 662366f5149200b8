/*
 * Maps Mensagem by declaring Id as its key; the remaining columns and names come from conventions.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Revendas;

namespace ParceiroRural.Context.Types
{
    internal sealed class MensagemTypeConfiguration: EntityTypeConfiguration<Mensagem>
    {
        public MensagemTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
