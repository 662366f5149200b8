/*
 * Maps SeguroProagro, keyed by the IdProposta it carries rather than by a generated value. Two
 * optional one-to-one dependents reuse that key as their own, lookup rows are referenced through
 * foreign keys, and historicos, anexos and pareceres each point back through IdSeguroProagro.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types.SegurosProagro
{
    internal class SeguroProagroTypeConfiguration : EntityTypeConfiguration<SeguroProagro>
    {
        public SeguroProagroTypeConfiguration()
        {
            HasKey(q => q.IdProposta);

            // The caller must set IdProposta before insert, because the database will not fill it
            // in.
            Property(q => q.IdProposta).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // WithRequired makes SeguroProagroAcionado the dependent, so its IdSeguroProagro is
            // both its key and its foreign key to IdProposta. A record therefore has at most one
            // such row.
            HasOptional(q => q.SeguroProagroAcionado)
                .WithRequired(q => q.SeguroProagro);

            HasOptional(q => q.ProcessoDeDesistenciaDoSeguroProagro)
                .WithRequired(q => q.SeguroProagro);

            HasRequired(q => q.UsuarioSolicitante)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioSolicitante);

            HasRequired(q => q.TipoDeCultura)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeCultura);

            HasRequired(q => q.EventoProagro)
                .WithMany()
                .HasForeignKey(q => q.IdEventoProagro);

            HasRequired(q => q.TipoDeSolo)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeSolo);

            HasRequired(q => q.TipoDeCultivar)
                .WithMany()
               .HasForeignKey(q => q.IdTipoDeCultivar);

            // This is the only optional lookup here, so IdTipoDeAdDoSolo may be null.
            HasOptional(q => q.TipoDeAdDoSolo)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeAdDoSolo);

            HasRequired(q => q.ColaboradorQueImprimiuACop)
                .WithMany()
                .HasForeignKey(q => q.IdColaboradorQueImprimiuACop);

            HasMany(q => q.Historicos).WithRequired().HasForeignKey(q => q.IdSeguroProagro);

            HasMany(q => q.AnexosDoSeguroProagro).WithRequired().HasForeignKey(q => q.IdSeguroProagro);

            HasMany(q => q.Pareceres).WithRequired().HasForeignKey(q => q.IdSeguroProagro);
        }
    }
}
