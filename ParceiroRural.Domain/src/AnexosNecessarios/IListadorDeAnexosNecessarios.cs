/*
 * Lists the required attachments of a proposal for each stage of its flow. The stages are proposal
 * entry, technical analysis, Proagro withdrawal and delivery, dossier check, resale, retailer
 * pre-proposal, digitation cell and Sureg analysis. Every method except ParaAnaliseSureg also
 * takes an optional loan type defaulting to null.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnexosNecessarios
{
    public interface IListadorDeAnexosNecessarios
    {
        IEnumerable<AnexoNecessario> ParaProposta(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaAnaliseTecnica(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaDesistenciaDoProagro(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaConferenciaDoDossie(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaEntregaDeAnexosDaSolicitacaoDoProagroParaAreaTecnica(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaRevenda(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaPrePropostaDoLojista(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaAnaliseCelulaDeDigitacao(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        /// <summary>
        /// There are two Sureg methods: this one accepts a loan type, while ParaAnaliseSureg below
        /// takes only the proposal.
        /// </summary>
        IEnumerable<AnexoNecessario> ParaAnaliseDaPropostaPelaSureg(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo = null);
        IEnumerable<AnexoNecessario> ParaAnaliseSureg(Proposta proposta);
    }
}
