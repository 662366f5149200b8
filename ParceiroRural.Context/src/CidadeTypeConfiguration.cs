/*
 * Maps Cidade with Id as its key, a zero-or-one environmental declaration and four child
 * collections. Associados, service units and Proagro analysis requests each require a city;
 * Matriculas may have none.
 */
using IronBug.Context;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Proagros;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class CidadeTypeConfiguration : EntityTypeConfiguration<Cidade>
    {
        public CidadeTypeConfiguration()
        {
            HasKey(q => q.Id);

            // In this one-to-zero-or-one form, EF uses the declaration's primary key as its
            // foreign key, so a declaration's key must equal its city's Id.
            HasOptional(q => q.DeclaracaoDeResponsabilidadeAmbiental)
                .WithRequired(q => q.Cidade);

            HasMany(q => q.Associados)
                .WithRequired()
                .HasForeignKey(q => q.IdCidade);

            HasMany(q => q.UnidadesDeAtendimento)
                .WithRequired()
                .HasForeignKey(q => q.IdCidade);

            // WithOptional makes IdCidade nullable, so a Matricula can be stored with no city.
            HasMany(q => q.Matriculas)
                .WithOptional()
                .HasForeignKey(q => q.IdCidade);

            HasMany(q => q.ProagrosAnaliseSolicitacao)
                .WithRequired()
                .HasForeignKey(q => q.IdCidade);
        }
    }
}
