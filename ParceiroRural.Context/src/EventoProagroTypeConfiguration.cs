/*
 * Maps EventoProagro keyed by Id and declares two required one-to-many links from the event.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Proagros;

    public class EventoProagroTypeConfiguration : EntityTypeConfiguration<EventoProagro>
    {
        public EventoProagroTypeConfiguration()
        {
            HasKey(q => q.Id);
            // SegurosProagro and ProagrosAnaliseSolicitacao both use IdEventoProagro, so each
            // child row must reference an existing event.
            HasMany(q => q.SegurosProagro)
                .WithRequired()
                .HasForeignKey(q => q.IdEventoProagro);
            HasMany(q => q.ProagrosAnaliseSolicitacao)
                .WithRequired()
                .HasForeignKey(q => q.IdEventoProagro);
        }
    }
}
