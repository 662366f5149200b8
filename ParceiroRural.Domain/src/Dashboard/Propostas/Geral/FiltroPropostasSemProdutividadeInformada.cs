/*
 * Dashboard filter for proposals missing productivity data. The culture or subculture's culture
 * and the loan type must be flagged for productivity registration, and no Produtividades may
 * exist. The kit must be released or have history, and planting must fall in an earlier year.
 */
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostasSemProdutividadeInformada : FiltroDeProposta
    {
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostasSemProdutividadeInformada;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // If today is in year Y, planting in Y-3 passes both date tests, while planting in Y
            // fails the Year comparison. DbFunctions calls work only when Entity Framework
            // translates the expression into a query.
            return p => (p.TipoDeSubcultura.TipoDeCultura.UsadoNoCadastroDeProdutividade || p.TipoDeCultura.UsadoNoCadastroDeProdutividade) &&
                        p.TipoDeEmprestimo.UsadoNoCadastroDeProdutividade && !p.Produtividades.Any() &&
                        (p.Kit.DataKitLiberado != null || p.Kit.HistoricosDoKit.Any()) &&
                        p.AnaliseTecnica.DataPlantio.Value.Year < DateTime.Today.Year &&
                        DbFunctions.DiffYears(p.AnaliseTecnica.DataPlantio, DateTime.Today) <= 5;
        }
    }
}
