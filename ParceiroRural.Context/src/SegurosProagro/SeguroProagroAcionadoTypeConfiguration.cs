/*
 * Maps SeguroProagroAcionado, the optional one-to-one dependent of SeguroProagro, keyed by the
 * parent's key, with required links to an EmpresaDePericia and a Colaborador.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Context.Types.SegurosProagro
{
    internal class SeguroProagroAcionadoTypeConfiguration : EntityTypeConfiguration<SeguroProagroAcionado>
    {
        public SeguroProagroAcionadoTypeConfiguration()
        {
            HasKey(q => q.IdSeguroProagro);

            // The key is not an identity column because it must equal the parent's IdProposta; for
            // example, a parent with key 42 gives a row keyed 42.
            Property(q => q.IdSeguroProagro).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            HasRequired(q => q.EmpresaDePericia)
                .WithMany()
                .HasForeignKey(q => q.IdEmpresaDePericia);

            HasRequired(q => q.Colaborador)
                .WithMany()
                .HasForeignKey(q => q.IdColaborador);
        }
    }
}
