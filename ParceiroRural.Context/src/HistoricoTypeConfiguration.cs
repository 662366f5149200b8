/*
 * Maps Historico with Entity Framework fluent configuration: keyed by Id, it requires one Proposta
 * and one Usuario through their foreign key properties.
 */
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types
{
    internal sealed class HistoricoTypeConfiguration: EntityTypeConfiguration<Historico>
    {
        public HistoricoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Proposta).WithMany().HasForeignKey(q => q.IdProposta);
            HasRequired(q => q.Usuario).WithMany().HasForeignKey(q => q.IdUsuario);
            // AcaoDaProposta and AcaoDoSeguroProagro get no columns, so they are never saved or
            // loaded.
            Ignore(q => q.AcaoDaProposta);
            Ignore(q => q.AcaoDoSeguroProagro);
        }
    }
}
