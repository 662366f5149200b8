/*
 * Builds the list of required attachments for each stage of a proposal. Every public method
 * funnels into ObterListaPadrao, which queries the context for active attachments used at the
 * given locations. That query is narrowed by loan type and guarantee types only for some
 * locations. A few stages merge the lists of other stages into a HashSet, which drops items it
 * already holds, and then sort the result again. The only state is the injected context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using IronBug.Helpers;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.AnexosNecessarios;

internal sealed class ListadorDeAnexosNecessarios : IListadorDeAnexosNecessarios
{
    private readonly IParceiroRuralContext _context;

    public ListadorDeAnexosNecessarios(IParceiroRuralContext context) => _context = context;

    public IEnumerable<AnexoNecessario> ParaProposta(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo)
    {
        // Proposal and guarantee attachments are fetched in one query, so the loan type filter and
        // the guarantee filter in ObterListaPadrao both apply to this call.
        var itens = ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.Proposta, LocalDeUso.Garantia]).ToHashSet();

        // When the technician cannot analyse the proposal, its technical analysis attachments are
        // requested here instead. A null proposal skips this and returns only the default list.
        if (proposta is not null && !PropostaHelper.VerificarSeTecnicoPoderaAnalisarProposta(proposta))
        {
            itens.AddRange(ParaAnaliseTecnica(proposta, tipoDeEmprestimo));
        }

        return itens.Ordenados();
    }

    public IEnumerable<AnexoNecessario> ParaAnaliseTecnica(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo)
    {
        var itens = ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.AnaliseTecnica]).ToHashSet();

        // The employer-only attachments are removed only when an analysis exists and says the
        // borrower is not an employer. With no proposal or no analysis, they stay in the list.
        if (proposta is not null && proposta.PossuiAnaliseTecnica() && !proposta.AnaliseTecnica.Empregador)
        {
            itens.RemoveAll(an => an.SolicitarQuandoEmpregador);
        }

        return itens.Ordenados();
    }

    public IEnumerable<AnexoNecessario> ParaDesistenciaDoProagro(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo)
        => ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.DesistenciaDoProagro]);

    public IEnumerable<AnexoNecessario> ParaConferenciaDoDossie(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo)
        => ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.Dossie]);

    public IEnumerable<AnexoNecessario> ParaEntregaDeAnexosDaSolicitacaoDoProagroParaAreaTecnica(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo)
        => ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.EntregaAnexosSolicitacaoProagroAreaTecnica]);

    public IEnumerable<AnexoNecessario> ParaRevenda(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo) => ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.Revenda]);

    public IEnumerable<AnexoNecessario> ParaPrePropostaDoLojista(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo) => ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.Lojista]);

    public IEnumerable<AnexoNecessario> ParaAnaliseCelulaDeDigitacao(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo) => ObterListaPadrao(proposta, tipoDeEmprestimo, [LocalDeUso.CelulaDigitacao]);

    public IEnumerable<AnexoNecessario> ParaAnaliseDaPropostaPelaSureg(Proposta proposta, TipoDeEmprestimo tipoDeEmprestimo)
    {
        // Here the proposal is dereferenced without a null check, so it must not be null. The
        // lists of the other stages are merged in only when the proposal has that stage, and the
        // set drops repeats.
        var todosNecessarios = ParaProposta(proposta, tipoDeEmprestimo).ToHashSet();

        if (proposta.PossuiAnaliseTecnica())
        {
            todosNecessarios.AddRange(ParaAnaliseTecnica(proposta, tipoDeEmprestimo));
        }

        if (proposta.PossuiRevenda())
        {
            todosNecessarios.AddRange(ParaRevenda(proposta, tipoDeEmprestimo));
        }

        if (proposta.PossuiPrePropostaDoLojista())
        {
            todosNecessarios.AddRange(ParaPrePropostaDoLojista(proposta, tipoDeEmprestimo));
        }

        return todosNecessarios.Ordenados();
    }

    /// <summary>
    /// Unlike ParaAnaliseDaPropostaPelaSureg, this uses a single query. It takes the loan type from
    /// the proposal and skips the employer rule and the revenda and lojista lists.
    /// </summary>
    public IEnumerable<AnexoNecessario> ParaAnaliseSureg(Proposta proposta)
        => ObterListaPadrao(proposta, proposta.TipoDeEmprestimo, [LocalDeUso.Proposta, LocalDeUso.Garantia, LocalDeUso.AnaliseTecnica]);

    private IEnumerable<AnexoNecessario> ObterListaPadrao(Proposta? proposta, TipoDeEmprestimo? tipoDeEmprestimo, params LocalDeUso[] locais)
    {
        // An explicit loan type wins over the proposal's own one. If both are missing, the id
        // stays null and no loan type filter is applied.
        var idTipoEmprestimo = (tipoDeEmprestimo ?? proposta?.TipoDeEmprestimo)?.Id;
        var consulta = _context.AnexosNecessarios.Include(q => q.AnexoNecessarioTiposDeEmprestimo).Include(q => q.AnexoNecessarioTiposDeGarantia).Ativos().PorLocalDeUso(locais);

        // The loan type filter applies only to proposal and technical analysis locations. A call
        // such as ParaRevenda, with only Revenda, is filtered by active status and location alone.
        if (locais.Contains(LocalDeUso.Proposta) || locais.Contains(LocalDeUso.AnaliseTecnica))
        {
            if (idTipoEmprestimo is not null)
            {
                consulta = consulta.PorTipoDeEmprestimo(idTipoEmprestimo.Value);
            }
        }

        if (locais.Contains(LocalDeUso.Garantia))
        {
            // The proposal's guarantee type ids are taken without repeats, so guarantees of types
            // 2, 2 and 5 give [2, 5]. With no proposal or no guarantees, the guarantee filter is
            // skipped rather than returning nothing.
            var tiposDeGarantias = proposta?.Garantias.Select(g => g.IdTipoGarantia).Distinct().ToArray();
            if (tiposDeGarantias is not null && tiposDeGarantias.Length > 0)
            {
                consulta = consulta.PorTiposDeGarantias(tiposDeGarantias);
            }
        }

        return consulta.Ordenados();
    }
}
