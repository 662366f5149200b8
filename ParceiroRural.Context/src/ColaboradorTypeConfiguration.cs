/*
 * Maps Colaborador for Entity Framework 6, keyed by IdUsuario, with an optional Cargo and many
 * child collections that link back through foreign keys. Sureg analyses, kits, attachment reviews,
 * pending-attachment marks, coordinator histories and Proagro insurance records each require a
 * collaborator. Proposal notes and coordinator analyses may have none.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.SegurosProagro;
using IronBug.Context;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Kits;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ColaboradorTypeConfiguration : EntityTypeConfiguration<Colaborador>
    {
        public ColaboradorTypeConfiguration()
        {
            HasKey(q => q.IdUsuario);

            // The database does not generate this key, so IdUsuario must be assigned before the
            // entity is inserted.
            Property(q => q.IdUsuario)
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            // Optional means IdCargo is nullable, so a collaborator can have no Cargo.
            HasOptional(q => q.Cargo)
                .WithMany()
                .HasForeignKey(q => q.IdCargo);

            HasMany(q => q.Perfis)
                .WithRequired()
                .HasForeignKey(q => q.IdColaborador);

            HasMany(q => q.AnalisesSureg)
                .WithRequired()
                .HasForeignKey(q => q.IdColaborador);

            HasMany(q => q.Kits)
                .WithRequired()
                .HasForeignKey(q => q.IdColaborador);

            HasMany(q => q.PropostasApontamentos)
                .WithOptional()
                .HasForeignKey(q => q.IdColaborador);

            HasMany(q => q.PareceresDoAnexoDoRecursoLiberado)
                .WithRequired()
                .HasForeignKey(q => q.IdColaborador);

            // Pending items point to the collaborator who marked them through
            // IdColaboradorMarcouComoPendencia, not through IdColaborador.
            HasMany(q => q.PendenciasDeAnexosNecessarios)
                .WithRequired()
                .HasForeignKey(q => q.IdColaboradorMarcouComoPendencia);

            HasMany(q => q.HistoricosAnaliseCoordenador)
                .WithRequired()
                .HasForeignKey(q => q.IdColaborador);

            HasMany(q => q.AnaliseCoordenador)
                .WithOptional()
                .HasForeignKey(q => q.IdColaborador);

            HasMany(q => q.SegurosProagroAcionado)
                .WithRequired()
                .HasForeignKey(q => q.IdColaborador);

            // Proagro insurance records link to collaborators twice: through IdColaborador for
            // SegurosProagroAcionado, and through IdColaboradorQueImprimiuACop here. The separate
            // keys keep the two relationships distinct.
            HasMany(q => q.SegurosProagroQueImprimiu)
                .WithRequired()
                .HasForeignKey(q => q.IdColaboradorQueImprimiuACop);
        }
    }
}
