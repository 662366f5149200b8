/*
 * Maps AnexoNecessario for Entity Framework 6 as a self-referencing entity. Each row may point to
 * a parent and to a substitute, both of them AnexoNecessario rows. Each row also owns Campos,
 * Pendencias, Anexos and its links to loan and guarantee types. The self-references use the
 * nullable keys IdAnexoNecessario and IdAnexoNecessarioSubstituto, so a row with no parent or
 * substitute stores null there.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnexosNecessarios
{
    internal sealed class AnexoNecessarioTypeConfiguration : EntityTypeConfiguration<AnexoNecessario>
    {
        public AnexoNecessarioTypeConfiguration()
            : base()
        {
            HasKey(q => q.Id);

            // AnexoNecessario <=> AnexoNecessario:
            // [ N^1 <=> 1 ]
            HasOptional(q => q.AnexoNecessarioPai)
                .WithMany()
                .HasForeignKey(q => q.IdAnexoNecessario);

            // Maps the child collection on the same IdAnexoNecessario column as AnexoNecessarioPai
            // above, seen from the parent's side. Both ends are optional, which matches the
            // nullable key.
            HasMany(q => q.AnexosNecessarios)
                .WithOptional()
                .HasForeignKey(q => q.IdAnexoNecessario);

            // AnexoNecessario <=> AnexoNecessarioSubstituto:
            // [ N^2 <=> 1 ]
            HasOptional(q => q.AnexoNecessarioSubstituto)
                .WithMany()
                .HasForeignKey(q => q.IdAnexoNecessarioSubstituto);

            // Maps the substitute relationship from the substitute's side:
            // AnexosNecessariosSubstituidos lists rows whose IdAnexoNecessarioSubstituto points
            // here. The collections below are WithRequired, except Anexos, so an Anexo may exist
            // without an AnexoNecessario.
            HasMany(q => q.AnexosNecessariosSubstituidos)
                .WithOptional()
                .HasForeignKey(q => q.IdAnexoNecessarioSubstituto);

            // AnexoNecessario <=> Campo:
            // [ 1 <=> N ]
            HasMany(q => q.Campos)
                .WithRequired()
                .HasForeignKey(q => q.IdAnexoNecessario);

            // AnexoNecessario <=> Anexo:
            // [ 1 <=> N ]
            HasMany(q => q.Anexos)
                .WithOptional()
                .HasForeignKey(q => q.IdAnexoNecessario);

            // AnexoNecessario <=> AnexoNecessarioTipoGarantia:
            // [ 1 <=> N ]
            HasMany(q => q.AnexoNecessarioTiposDeGarantia)
                .WithRequired()
                .HasForeignKey(q => q.IdAnexoNecessario);

            // AnexoNecessario <=> AnexoNecessarioTipoEmprestimo:
            // [ 1 <=> N ]
            HasMany(q => q.AnexoNecessarioTiposDeEmprestimo)
                .WithRequired()
                .HasForeignKey(q => q.IdAnexoNecessario);

            // AnexoNecessario <=> PendenciaDeAnexoNecessario:
            // [ 1 <=> N ]
            HasMany(q => q.Pendencias)
                .WithRequired()
                .HasForeignKey(q => q.IdAnexoNecessario);
        }
    }
}
