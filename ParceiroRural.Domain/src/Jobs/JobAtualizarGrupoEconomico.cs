/*
 * Syncs an associado's economic groups with the external service. The associado is looked up by
 * document. The service's entries are grouped by group code, and each group's row is found or
 * created. Its member current accounts are then diffed against the service, with missing ones
 * added and absent ones removed. Finally, new Associado rows are created for the added members who
 * are not yet in the database. The _associado field is set first and read by ObterGrupo.
 * _associadosInseridos accumulates across groups and is read by SalvarAssociados after each group.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
namespace ParceiroRural.Domain.Jobs;

using Context;
using Gerais;
using Gerais.Enums;
using GruposEconomicos;
using Integracoes;

internal sealed class JobAtualizarGrupoEconomico : IJobAtualizarGrupoEconomico
{
    private readonly IParceiroRuralContext _context;
    private readonly IBelterelSydaviaService _service;
    /// <summary>
    /// Set by AtualizarAsync before any group is processed; ObterGrupo falls back to its Nome when
    /// the service sends no group name.
    /// </summary>
    private Associado _associado;
    /// <summary>
    /// Gets every service entry whose current account was added to a group. Entries from earlier
    /// groups are revisited on later passes, but the database check in SalvarAssociados filters out
    /// those already saved.
    /// </summary>
    private readonly List<AssociadoDoGrupoEconomicoResponse> _associadosInseridos = new List<AssociadoDoGrupoEconomicoResponse>();

    public JobAtualizarGrupoEconomico(IParceiroRuralContext context, IBelterelSydaviaService service)
    {
        _service = service;
        _context = context;
    }

    public async Task AtualizarAsync(string documento)
    {
        // Read without change tracking; when no associado has this document the method returns
        // before calling the service.
        _associado = _context.Associados.AsNoTracking().FirstOrDefault(q => q.Documento == documento);

        if (_associado == null)
            return;

        // Each group key is a CodigoGrupoEconomico, which ObterGrupo matches against
        // GrupoEconomico.Numero.
        var gruposAgrupadosPor = (await _service.ConsultarGrupoEconomico(documento)).GroupBy(q => q.CodigoGrupoEconomico);

        foreach (var grupoAgrupado in gruposAgrupadosPor)
        {
            var grupo = ObterGrupo(grupoAgrupado);

            SalvarAssociadosDoGrupo(grupoAgrupado, grupo);
            // Runs once per group, so that group's pending member additions and removals are
            // committed by the same SaveChanges as its new associados.
            SalvarAssociados();
        }
    }

    private GrupoEconomico ObterGrupo(IGrouping<int, AssociadoDoGrupoEconomicoResponse> grupoAgrupado)
    {
        var nomeGrupo = grupoAgrupado.First().NomeGrupoEconomico;
        // The Include loads the member rows so SalvarAssociadosDoGrupo can diff against them
        // without another query.
        var grupo = _context.GruposEconomicos.Include(q => q.AssociadosDoGrupoEconomico).FirstOrDefault(q => q.Numero == grupoAgrupado.Key);

        if (grupo == null)
        {
            // If the service's first entry has a null group name, the group takes the associado's
            // name.
            grupo = new GrupoEconomico { Nome = nomeGrupo ?? _associado.Nome, Numero = grupoAgrupado.Key };

            _context.GruposEconomicos.Add(grupo);

            // Saved at once so grupo.Id is generated before the member rows built in
            // SalvarAssociadosDoGrupo reference it.
            _context.SaveChanges();
        }
        
        return grupo;
    }

    private void SalvarAssociadosDoGrupo(IGrouping<int, AssociadoDoGrupoEconomicoResponse> grupoAgrupado, GrupoEconomico grupo)
    {
        var contasCorrentesApi = grupoAgrupado.Select(q => q.ContaCorrente).ToList();
        var contasCorrentesBanco = grupo.AssociadosDoGrupoEconomico.Select(q => q.ContaCorrente).ToList();
        // Example: the service sends accounts {1, 2, 3} and the database holds {2, 4}, so 1 and 3
        // are added and 4 is removed; Except also drops duplicates.
        var contasCorrentesAAdicionar = contasCorrentesApi.Except(contasCorrentesBanco).ToList();
        var contasCorrentesARemover = contasCorrentesBanco.Except(contasCorrentesApi).ToList();

        foreach (var contaCorrente in contasCorrentesAAdicionar)
        {
            // When the service repeats an account, the first matching entry supplies the name.
            var associado = grupoAgrupado.First(q => q.ContaCorrente == contaCorrente);

            _associadosInseridos.Add(associado);

            _context.GruposEconomicosAssociado.Add(new GrupoEconomicoAssociado
            {
                IdGrupoEconomico = grupo.Id,
                Nome = associado.Nome,
                ContaCorrente = associado.ContaCorrente
            });
        }

        var idGrupo = grupo.Id;

        // Removals are only queued here; nothing is persisted until the SaveChanges in
        // SalvarAssociados.
        _context.GruposEconomicosAssociado.RemoveRange(_context.GruposEconomicosAssociado.Where(q => q.IdGrupoEconomico == idGrupo && contasCorrentesARemover.Contains(q.ContaCorrente)));
    }

    private void SalvarAssociados()
    {
        var contasCorrentesAtuais = _associadosInseridos.Select(q => q.ContaCorrente).ToList();
        var contasCorrentesAtuaisQuery = _context.Associados.Where(q => contasCorrentesAtuais.Contains(q.ContaCorrente)).Select(q => q.ContaCorrente);
        var contasCorrentesAtuaisNoBanco = contasCorrentesAtuaisQuery.ToList();
        // Only added members whose current account has no Associado row yet are created below.
        var contasCorrentesAAdicionar = contasCorrentesAtuais.Except(contasCorrentesAtuaisNoBanco).ToList();
        var numeroDasUnidades = _associadosInseridos.Select(q => q.NumeroUnidadeAtendimento);
        var unidadesDeAtendimento = _context.UnidadesDeAtendimento.Where(q => numeroDasUnidades.Contains(q.Numero));
        // Units are matched by Numero, and only Id and Numero are loaded for the lookup in the
        // loop.
        var unidadesDeAtendimentoAtuais = unidadesDeAtendimento.Select(q => new { q.Id, q.Numero }).ToList();
        var nomeDasCidades = _associadosInseridos.Select(q => q.Cidade).ToList();
        var cidades = _context.Cidades.Where(q => nomeDasCidades.Contains(q.Nome)).ToList();

        foreach (var associado in _associadosInseridos.Where(q => contasCorrentesAAdicionar.Contains(q.ContaCorrente)))
        {
            // Entries without a document are skipped, which also keeps the Length check below from
            // running on null.
            if(associado.Documento == null)
                continue;

            var unidadeDeAtendimento = unidadesDeAtendimentoAtuais.FirstOrDefault(q => q.Numero == associado.NumeroUnidadeAtendimento);

            // Without a matching unit there is no IdUnidadeAtendimento to assign, so the member is
            // not created.
            if (unidadeDeAtendimento == null)
                continue;

            // A city that is not found leaves IdCidade null rather than skipping the member.
            var cidade = cidades.FirstOrDefault(q => q.Nome.Equals(associado.Cidade, StringComparison.InvariantCultureIgnoreCase));
            // A 14-character document becomes Cnpj; any other length, such as 11, becomes Cpf.
            var tipoDeDocumento = associado.Documento.Length == 14 ? TipoDeDocumento.Cnpj : TipoDeDocumento.Cpf;
            var dataDeHoje = DateTime.Now;

            _context.Associados.Add(new Associado
            {
                IdUnidadeAtendimento = unidadeDeAtendimento.Id,
                IdCidade = cidade?.Id,
                Nome = associado.Nome,
                ContaCorrente = associado.ContaCorrente,
                Documento = associado.Documento,
                DataDeNascimento = associado.DataDeNascimento,
                Telefone = associado.Telefone,
                Celular = associado.Celular,
                TipoDocumento = tipoDeDocumento,
                DataAtualizado = dataDeHoje,
                TipoDeAssinatura = TipoDeAssinatura.NaoDefinido
            });
        }

        // Commits the member additions and removals from SalvarAssociadosDoGrupo together with the
        // new associados.
        _context.SaveChanges();
    }
}
