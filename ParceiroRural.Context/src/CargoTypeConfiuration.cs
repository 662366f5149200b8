/*
 * Maps Cargo for Entity Framework, with Id as the key and Nome limited to 50 characters.
 */
namespace ParceiroRural.Context.Types
{
    using ParceiroRural.Domain.Contas;
    using System.Data.Entity.ModelConfiguration;

    internal sealed class CargoTypeConfiuration : EntityTypeConfiguration<Cargo>
    {
        public CargoTypeConfiuration()
        {
            HasKey(q => q.Id);
            Property(q => q.Nome)
                .HasMaxLength(50);
            // WithOptional lets a Colaborador exist without a Cargo, so IdCargo may be null.
            HasMany(q => q.Colaboradores)
                .WithOptional()
                .HasForeignKey(q => q.IdCargo);
        }
    }
}
