/*
 * Maps Campo: each field belongs to one required AnexoNecessario and owns the Resposta rows whose
 * non-nullable IdCampo references it, so an answer cannot exist without its field.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.CamposDinamicos;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class CampoTypeConfiguration : EntityTypeConfiguration<Campo>
    {
        public CampoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.AnexoNecessario)
                .WithMany()
                .HasForeignKey(q => q.IdAnexoNecessario);

            this.HasMany(q => q.RespostasDoCriador)
                .WithRequired()
                .HasForeignKey(q => q.IdCampo);
        }
    }
}
