/*
 * Flattens a Proagro record into an anonymous object for a list view. It walks the requesting
 * analysis, the proposal, its agronomist and associate through null-conditional navigation and
 * fills text fields that default to empty. It then gathers them with the status, dates and service
 * unit name.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.Proagros;
using System;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Helpers
{
    public static class ProagroHelper
    {
        public static object ToListViewModel(this Proagro proagro)
        {
            // The text fields start empty so a missing relation gives "" rather than null,
            // although some assignments below can still store a null property value.
            string eventoSolicitacao = "";
            string cidadeRural = "";
            string perito = "";
            string tipoCultura = "";
            string tecnicoAgronomo = "";
            string nomePerito = "";

            if (proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao?.EventoProagro != null)
            {
                eventoSolicitacao = proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao?.EventoProagro.Descricao;
            }

            if (proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao?.Cidade != null)
            {
                // City name and Uf are joined with no separator between them.
                cidadeRural = $"{proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao?.Cidade.Nome}{proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao?.Cidade.Uf}";
            }

            if (proagro.Proposta?.TecnicoAgronomo?.Usuario?.Nome != null)
            {
                tecnicoAgronomo = proagro.Proposta?.TecnicoAgronomo?.Usuario?.Nome ?? "";
            }

            // Uses the proposal's own crop type, or else the crop type of its subculture.
            if (proagro.Proposta != null && PropostaHelper.PossuiTipoDeCulturaOuTipoDeSubcultura(proagro.Proposta))
            {
                tipoCultura = (proagro.Proposta.TipoDeCultura ?? proagro.Proposta?.TipoDeSubcultura?.TipoDeCultura)?.Descricao;
            }
            // perito and tecnicoAgronomo both end up holding the agronomist's user name.
            if (proagro.Proposta?.TecnicoAgronomo?.Usuario != null)
            {
                perito = proagro.Proposta?.TecnicoAgronomo?.Usuario.Nome;
            }

            if (proagro.ProagroSolicitacao != null)
            {
                if (proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao != null)
                {
                    // Takes the complement with the highest Versao and reads its expert's user
                    // name, so that complement must have a Perito with a Usuario.
                    if (proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao?.ComplementosDoGerenteTecnico.Count() > 0)
                    {
                        nomePerito =
                            proagro.ProagroSolicitacao?.ProagroAnaliseSolicitacao
                                                    ?.ComplementosDoGerenteTecnico
                                                    .OrderByDescending(t => t.Versao)
                                                    .FirstOrDefault()
                                                    .Perito
                                                    .Usuario
                                                    .Nome;
                    }
                }
            }

            // contaCorrente and nome read Proposta.Associado without null checks, so the record
            // needs a proposal with an associate. dataFinalizado uses the culture's general
            // date-time pattern "g", while dataCriacao uses only the short date.
            var listViewModel = new
            {
                proagro.IdProposta,
                eventoSolicitacao,
                cidadeRural,
                nomePerito,
                proagro.Status,
                statusDescricao = EnumHelper.DisplayName(proagro.Status),
                dataFinalizado = proagro.DataFinalizado.HasValue ? proagro.DataFinalizado.Value.ToString("g") : "",
                dataCriacao = proagro.DataCriacao.ToShortDateString(),
                contaCorrente = proagro.Proposta.Associado.ContaCorrente ?? "",
                nome = proagro.Proposta.Associado.Nome ?? "",
                tipoCultura,
                perito,
                tecnicoAgronomo,
                unidadeDeAtendimento = proagro.Proposta?.UnidadeDeAtendimento?.Nome ?? ""
            };
            return listViewModel;
        }
    }
}
