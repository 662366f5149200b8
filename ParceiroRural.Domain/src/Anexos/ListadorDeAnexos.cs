/*
 * Gathers a proposal's attachments from each place they can be stored and answers them grouped per
 * required attachment. The pair-returning Listar turns the required attachments into their
 * distinct places of use and hands them to the array-taking Listar. That overload fills the shared
 * _fontes list from the proposal parts each place maps to, then filters and deduplicates the
 * result. The private helpers each append one source to _fontes by reading the proposal kept in
 * _proposta, so they only work during a Listar call. Both fields are reset on every call, so calls
 * on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Anexos;

internal sealed class ListadorDeAnexos : IListadorDeAnexos
{
    private readonly List<IAnexoDoAssociado> _fontes = [];
    private Proposta _proposta;

    /// <summary>
    ///     Lista anexos de todos os locais de forma consolidada
    /// </summary>
    /// <exception cref="NotImplementedException"></exception>
    public IEnumerable<(AnexoNecessario anexoNecessario, IEnumerable<Anexo> anexos)> Listar(
        Proposta proposta, IEnumerable<AnexoNecessario> anexosNecessarios)
    {
        // Materialized because the sequence is read twice, once for the places of use and once in
        // the loop.
        anexosNecessarios = anexosNecessarios.ToArray();
        var locaisDeUso = AnexoNecessarioHelper.LocaisDeUso(anexosNecessarios).Distinct().ToArray();
        // Because this method is an iterator, it only runs when enumerated, so the
        // NotImplementedException surfaces then; the attachments are fetched once, before the
        // first pair.
        var anexos = Listar(proposta, locaisDeUso).ToArray();

        foreach (var anexoNecessario in anexosNecessarios)
        {
            // Pairs by IdAnexoNecessario: with required ids 5 and 7 and attachments pointing at 5,
            // 5 and 9, id 5 gets two attachments, id 7 an empty sequence, and the one pointing at
            // 9 is not returned.
            yield return (anexoNecessario, anexos.Where(a => a.IdAnexoNecessario == anexoNecessario.Id));
        }
    }

    public IEnumerable<Anexo> Listar(Proposta proposta, LocalDeUso[] locaisDeUso)
    {
        _proposta = proposta;
        _fontes.Clear();

        foreach (var localDeUso in locaisDeUso.Distinct())
        {
            switch (localDeUso)
            {
                // Garantia and Proposta read the same source, and AnaliseTecnica adds it too;
                // repeats are absorbed by the Distinct calls at the end.
                case LocalDeUso.Garantia or LocalDeUso.Proposta:
                    Proposta();
                    break;
                case LocalDeUso.AnaliseTecnica:
                    AnaliseTecnica();
                    break;
                case LocalDeUso.EntregaAnexosSolicitacaoProagroAreaTecnica:
                    EntregaAnexosSolicitacaoProagroAreaTecnica();
                    break;
                case LocalDeUso.DesistenciaDoProagro:
                    DesistenciaDoProagro();
                    break;
                case LocalDeUso.Dossie:
                    Dossie();
                    break;
                case LocalDeUso.CelulaDigitacao:
                    CelulaDigitacao();
                    break;
                case LocalDeUso.Kit or LocalDeUso.KitAdicional:
                    Kit();
                    break;
                case LocalDeUso.DocumentoParaFormalizacao:
                    DocumentoParaFormalizacao();
                    break;
                case LocalDeUso.DossieBndes:
                    DossieBndes();
                    break;
                case LocalDeUso.EntregaAnexosSolicitacaoProagroSureg or LocalDeUso.ProagroLaudoAssinado
                    or LocalDeUso.Sumula or LocalDeUso.ReenvioSumula or LocalDeUso.TermoDeDesistencia
                    or LocalDeUso.TermoDeDesistenciaAssinado or LocalDeUso.JulgamentoDaCer:
                    AnexosDoSeguroProagro();
                    break;
                // A single place of use without a mapped source stops the whole listing.
                default:
                    throw new NotImplementedException(
                        $"A listagem de anexo para o local de uso \"{(int)localDeUso} - {localDeUso}\" não foi implementada.");
            }
        }

        // The first Distinct drops repeated source entries. The Where keeps an entry unless every
        // AnexosDoSeguroProagro link of its attachment is marked Historico. The last Distinct
        // merges attachments with the same Id reached through different sources. ToList copies the
        // result, so clearing _fontes on the next call cannot change it.
        return _fontes.Distinct()
            .PorLocalDeUso(locaisDeUso)
            .Where(q => !q.Anexo.AnexosDoSeguroProagro.Any() ||
                        q.Anexo.AnexosDoSeguroProagro.Any(a => !a.Historico))
            .Anexos()
            .Distinct(new AnexoDoAssociadoEqualityComparer()).ToList();
    }

    private void AnexosDoSeguroProagro()
    {
        // Optional proposal parts that are null simply add nothing; the same pattern holds in the
        // helpers below.
        if (_proposta.SeguroProagro is not null)
            _fontes.AddRange(_proposta.SeguroProagro.AnexosDoSeguroProagro);
    }

    private void Proposta()
    {
        _fontes.AddRange(_proposta.PropostaAnexos);
    }

    private void AnaliseTecnica()
    {
        // Technical analysis lists the proposal's own attachments, plus the analysis attachments
        // only when PropostaHelper.PossuiAnaliseTecnica allows it.
        _fontes.AddRange(_proposta.PropostaAnexos);

        if (PropostaHelper.PossuiAnaliseTecnica(_proposta))
            _fontes.AddRange(_proposta.AnaliseTecnica.AnalisesTecnicaAnexo);
    }

    private void EntregaAnexosSolicitacaoProagroAreaTecnica()
    {
        if (_proposta.Proagro?.ProagroSolicitacao is not null)
            _fontes.AddRange(_proposta.Proagro.ProagroSolicitacao.ProagrosAnexo);
    }

    private void DesistenciaDoProagro()
    {
        if (_proposta.Proagro?.ProagroSolicitacaoDesistencia is not null)
            _fontes.AddRange(
                _proposta.Proagro.ProagroSolicitacaoDesistencia.ProagrosSolicitacaoDeDesistenciaAnexo);
    }

    private void Dossie()
    {
        _fontes.AddRange(_proposta.PareceresDoAnexoDoDossie);
    }

    private void CelulaDigitacao()
    {
        // The Sureg and cell-typing sources are checked independently, so either, both or neither
        // may be added.
        if (PropostaHelper.PossuiAnaliseSureg(_proposta))
            _fontes.AddRange(_proposta.AnaliseSureg.AnalisesSuregAnexo);

        if (PropostaHelper.PossuiAnaliseCelulaDigitacao(_proposta))
            _fontes.AddRange(_proposta.AnaliseCelulaDigitacao.AnalisesCelulaDigitacaoAnexo);
    }

    private void Kit()
    {
        if (PropostaHelper.PossuiKit(_proposta))
            _fontes.AddRange(_proposta.Kit.KitsAnexo);
    }

    private void DocumentoParaFormalizacao()
    {
        if (_proposta.PreFormalisticaBndes is not null)
            _fontes.AddRange(_proposta.PreFormalisticaBndes.DocumentosDaFormalizacao);
    }

    private void DossieBndes()
    {
        if (_proposta.RecursoLiberado is not null)
            _fontes.AddRange(_proposta.RecursoLiberado.PareceresDoAnexoDoRecursoLiberado);
    }
}
