/*
 * Maps the Proposta entity for Entity Framework 6: its key, one length-limited column, many-to-one
 * lookups, one-to-one satellite records and child collections. The calls take effect once an
 * instance is added to a model builder's configurations, which then derives tables, foreign keys
 * and joins from them. Relationships closed with WithMany() or with argument-less WithRequired()
 * or WithOptional() declare no navigation back on the other entity, so those links are reached
 * only from the Proposta side.
 */
#nullable disable
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.Esforcos;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.InformativosDeCreditoRotativo;
using ParceiroRural.Domain.Kits;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.Produtividades;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.Protec;
using ParceiroRural.Domain.RecursosLiberados;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.TermosDeQuitacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class PropostaTypeConfiguration : EntityTypeConfiguration<Proposta>
    {
        public PropostaTypeConfiguration()
        {
            // Id is the primary key; the one-to-one satellites below reuse this same value as
            // their own key.
            HasKey(q => q.Id);

            // Nullable column capped at 30 characters.
            Property(q => q.NumeroDoProjeto).IsOptional().HasMaxLength(30);

            // Required many-to-one links: a Proposta cannot be saved without Associado,
            // TipoDeEmprestimo, Colaborador and UnidadeDeAtendimento, and many propostas may point
            // at the same row.
            HasRequired(q => q.Associado).WithMany().HasForeignKey(q => q.IdAssociado);
            HasRequired(q => q.TipoDeEmprestimo).WithMany().HasForeignKey(q => q.IdTipoEmprestimo);
            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaborador);
            HasRequired(q => q.UnidadeDeAtendimento).WithMany().HasForeignKey(q => q.IdUnidadeAtendimento);
            // Optional many-to-one links: each foreign key may be null, meaning no related row,
            // and the related tables keep no collection of propostas.
            HasOptional(q => q.TecnicoAgronomo).WithMany().HasForeignKey(q => q.IdTecnicoAgronomo);
            HasOptional(q => q.TipoDeSubcultura).WithMany().HasForeignKey(q => q.IdTipoSubcultura);
            HasOptional(q => q.ColaboradorQueEfeutouCheckout).WithMany().HasForeignKey(q => q.IdColaboradorCheckout);
            HasOptional(q => q.ColaboradorQueEnviouParaAjuste).WithMany().HasForeignKey(q => q.IdColaboradorQueEnviouParaAjuste);
            HasOptional(q => q.TipoDeSolo).WithMany().HasForeignKey(q => q.IdTipoDeSolo);
            HasOptional(q => q.TipoDeCultivar).WithMany().HasForeignKey(q => q.IdTipoDeCultivar);
            HasOptional(q => q.TipoDeManejo).WithMany().HasForeignKey(q => q.IdTipoDeManejo);
            HasOptional(q => q.TipoDeAdDoSolo).WithMany().HasForeignKey(q => q.IdTipoDeAdDoSolo);
            HasOptional(q => q.IndexadorDeJuros).WithMany().HasForeignKey(q => q.IdIndexadorDeJuros);

            // One-to-one satellites: each dependent row's primary key is also its foreign key to
            // Proposta, so at most one exists per Proposta and none can exist without its
            // Proposta.
            HasOptional(q => q.AnaliseCelulaDigitacao).WithRequired(q => q.Proposta);
            HasOptional(q => q.CapacidadeDePagamento).WithRequired(q => q.Proposta);
            HasOptional(q => q.PreAprovado).WithRequired(q => q.Proposta);
            HasOptional(q => q.Kit).WithRequired(q => q.Proposta);
            HasOptional(q => q.TermoDeQuitacao).WithRequired(q => q.Proposta);
            HasOptional(q => q.Proagro).WithRequired(q => q.Proposta);
            HasOptional(q => q.RecursoLiberado).WithRequired(q => q.Proposta);
            HasOptional(q => q.DadosDaProposta).WithRequired(q => q.Proposta);
            HasOptional(q => q.PreFormalisticaBndes).WithRequired(q => q.Proposta);
            HasOptional(q => q.InformativoDeCreditoRotativo).WithRequired(q => q.Proposta);
            HasOptional(q => q.SeguroProagro).WithRequired(q => q.Proposta);
            // Finalidade and TipoDeCultura are ordinary optional lookups through their own Id
            // columns, not shared-key satellites like the lines above.
            HasOptional(q => q.Finalidade).WithMany().HasForeignKey(q => q.IdFinalidade);
            HasOptional(q => q.TipoDeCultura).WithMany().HasForeignKey(q => q.IdTipoDeCultura);

            //Coleções
            HasMany(q => q.Avalistas).WithRequired().HasForeignKey(q => q.IdProposta);
            // WithRequired() collections demand a non-null IdProposta on every child, so a child
            // row cannot be saved apart from a Proposta.
            HasMany(q => q.Garantias).WithRequired().HasForeignKey(q => q.IdProposta);
            // WithOptional() collections allow a null IdProposta, so these rows can be stored
            // before or without being tied to a Proposta.
            HasMany(q => q.DebitosDeRateio).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.PendenciasDeAnexos).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.Revendas).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.PrePropostasDoLojista).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.HistoricosDaProposta).WithRequired().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.PropostaAnexos).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.PareceresDoAnexoDoDossie).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.Produtividades).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.Esforcos).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.PropostasApontamentos).WithRequired().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.Avaliacoes).WithRequired().HasForeignKey(q => q.IdProposta);
            // Here the child's foreign key property is IdAnaliseTecnica, and it holds the key of
            // the owning Proposta.
            HasMany(q => q.AnalisesTecnicaMatriculas).WithRequired().HasForeignKey(q => q.IdAnaliseTecnica);
            HasMany(q => q.Historicos).WithRequired().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.HistoricosDaCapacidadeDePagamento).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.PendenciasDeAnexosNecessarios).WithRequired().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.RenovacoesSimplificadas).WithOptional().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.OfertasProntas).WithRequired().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.Hipotecas).WithRequired().HasForeignKey(q => q.IdProposta);
            HasMany(q => q.RespostasDoCriador).WithRequired().HasForeignKey(q => q.IdProposta);
        }
    }
}
