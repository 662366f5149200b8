/*
 * Maps HistoricoDoRecursoLiberado keyed by Id, with each entry requiring one RecursoLiberado and
 * one Colaborador.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.RecursosLiberados;

    internal sealed class HistoricoDoRecursoLiberadoTypeConfiguration : EntityTypeConfiguration<HistoricoDoRecursoLiberado>
    {
        public HistoricoDoRecursoLiberadoTypeConfiguration()
        {
            HasKey(q => q.Id);
            // Neither link declares an inverse collection, so these history rows can only be
            // reached from this entity.
            HasRequired(q => q.RecursoLiberado)
                .WithMany()
                .HasForeignKey(q => q.IdRecursoLiberado);
            HasRequired(q => q.Colaborador)
                .WithMany()
                .HasForeignKey(q => q.IdColaborador);
        }
    }
}
