/*
 * Maps EmpresaDePericia with Id as its key and a one-to-many link to Proagro insurance records.
 */
using IronBug.Context;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.EmpresasDePericia;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class EmpresaDePericiaTypeConfiguration : EntityTypeConfiguration<EmpresaDePericia>
    {
        public EmpresaDePericiaTypeConfiguration()
        {
            HasKey(q => q.Id);

            // WithRequired makes IdEmpresaDePericia non-nullable, so every insurance record must
            // name an existing company.
            HasMany(q => q.SegurosProagroAcionado)
                .WithRequired()
                .HasForeignKey(q => q.IdEmpresaDePericia);
        }
    }
}
