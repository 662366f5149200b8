/*
 * Two dashboard proposal filters for insurance work. Both keep proposals whose SUREG analysis
 * marks the asset as insurable and was created no more than a configured number of days ago. One
 * requires an insurance contracting date and the other requires that date to be empty, so no
 * proposal matches both. Each filter reads its day window from configuration when constructed and
 * uses it in both the database predicate and the label text.
 */
using System;
using System.Data.Entity;
using System.Linq.Expressions;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.Propostas.AssessorDeSeguros
{
    public sealed class FiltroPropostaComSeguroContratadoUltimosDias : FiltroDeProposta
    {
        /// <summary>
        /// The window in days, read once in the constructor, so configuration changes after
        /// construction are not seen by this instance.
        /// </summary>
        private readonly int _quantidadeDias;
        
        public FiltroPropostaComSeguroContratadoUltimosDias(IConfiguracoes configuracoes)
        {
            _quantidadeDias = configuracoes.QuantidadeDiasPropostaComSeguroContratado;
        }
        
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaComSeguroContratado;
        }

        /// <summary>
        /// DbFunctions.DiffDays only runs when Entity Framework turns the expression into SQL;
        /// compiling and calling it in memory throws. The age is counted from the analysis creation
        /// date, not the contracting date. With a window of 30, an analysis created 30 days ago
        /// still matches and one created 31 days ago does not.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.AnaliseSureg != null && p.AnaliseSureg.BemPassivelDeSeguro == PassivelDeSeguro.Sim &&
                        p.AnaliseSureg.DataDeContratacaoDoSeguro != null &&
                        DbFunctions.DiffDays(p.AnaliseSureg.DataCriacao, DateTime.Today) <= _quantidadeDias;
        }

        public override string Texto() => $"Propostas com seguro contratado nos últimos {_quantidadeDias} dias";
    }

    public sealed class FiltroPropostaPassivelDeSeguroUltimosDias : FiltroDeProposta
    {
        private readonly int _quantidadeDias;
        
        public FiltroPropostaPassivelDeSeguroUltimosDias(IConfiguracoes configuracoes)
        {
            _quantidadeDias = configuracoes.QuantidadeDiasBemPassivelDeSeguro;
        }
        
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostaPassivelDeSeguro;
        }

        /// <summary>
        /// This is the same window test as the other filter, but the contracting date must be null,
        /// so this filter only finds insurable proposals still waiting for insurance.
        /// </summary>
        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return p => p.AnaliseSureg != null && p.AnaliseSureg.BemPassivelDeSeguro == PassivelDeSeguro.Sim &&
                        p.AnaliseSureg.DataDeContratacaoDoSeguro == null &&
                        DbFunctions.DiffDays(p.AnaliseSureg.DataCriacao, DateTime.Today) <= _quantidadeDias;
        }

        public override string Texto() => $"Propostas passíveis de seguro nos últimos {_quantidadeDias} dias";
    }
}
