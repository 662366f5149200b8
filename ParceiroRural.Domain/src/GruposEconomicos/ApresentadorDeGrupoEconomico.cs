/*
 * Builds a read-only summary of an economic group from the checking account of a proposer.
 * Apresentar runs three steps in a fixed order, and they share state through private fields. First
 * it loads the group members, or the lone associate, plus the guarantors of an optional proposal.
 * Next it sums the active proposal values for each account. Last it copies the newest Bacen total
 * for each document. All reads use AsNoTracking, so the returned view models are detached from the
 * context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.Propostas.Enums;

namespace ParceiroRural.Domain.GruposEconomicos
{
    internal sealed class ApresentadorDeGrupoEconomico : IApresentadorDeGrupoEconomico
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// These four fields are set per call by Apresentar and read by the later steps, so one
        /// instance should not run two calls at the same time.
        /// </summary>
        private GrupoEconomicoViewModel _grupoEconomico;
        private IEnumerable<string> _contas;
        private IEnumerable<string> _documentos;
        private string _contaCorrenteDoProponente;

        public ApresentadorDeGrupoEconomico(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The order of steps matters. The account and document sequences are taken from the list
        /// after guarantors have been added, so the later steps also cover guarantors. The Bacen
        /// step relies on BacenTotal values already set from the proposal.
        /// </summary>
        public GrupoEconomicoViewModel Apresentar(string contaCorrente, int? idProposta = null)
        {
            _contaCorrenteDoProponente = contaCorrente;
            _grupoEconomico = CarregarGrupoEconomico(_contaCorrenteDoProponente, idProposta);
            // Select is lazy, so these sequences read the current Associados list each time they
            // are enumerated.
            _contas = _grupoEconomico.Associados.Select(q => q.ContaCorrente);
            _documentos = _grupoEconomico.Associados.Select(q => q.Documento);
            CarregarValorDasPropostas();
            CarregarBacen();
            return _grupoEconomico;
        }

        private GrupoEconomicoViewModel CarregarGrupoEconomico(string contaCorrente, int? idProposta)
        {
            // Finds the first group that has a member with this checking account, with its member
            // rows included.
            var grupoEconomico = _context.GruposEconomicos
                                         .AsNoTracking()
                                         .Include(q => q.AssociadosDoGrupoEconomico)
                                         .FirstOrDefault(q =>
                                                             q.AssociadosDoGrupoEconomico
                                                              .Select(age => age.ContaCorrente)
                                                              .Any(cc => cc == contaCorrente));
            var grupoEconomicoViewModel = new GrupoEconomicoViewModel();
            // If no group matches, a group of one is built from the associate. First throws if no
            // associate has this account.
            if(grupoEconomico == null)
            {
                var associado = _context.Associados
                                        .AsNoTracking()
                                        .Select(q => new { q.Nome, q.ContaCorrente, q.Documento })
                                        .First(q => q.ContaCorrente == contaCorrente);
                // Numero 0 marks a proposer who belongs to no group.
                grupoEconomicoViewModel.Numero = 0;
                grupoEconomicoViewModel.Nome = associado.Nome;
                grupoEconomicoViewModel.Associados.Add(new GrupoEconomicoAssociadoViewModel
                                                       {
                                                               Nome = associado.Nome,
                                                               ContaCorrente = associado.ContaCorrente,
                                                               Documento = associado.Documento
                                                       });
            }
            else
            {
                grupoEconomicoViewModel.Nome   = grupoEconomico.Nome;
                grupoEconomicoViewModel.Numero = grupoEconomico.Numero;
                var contasCorrentes = grupoEconomico
                                      .AssociadosDoGrupoEconomico
                                      .Select(q => q.ContaCorrente)
                                      .ToArray();
                // Members are loaded by account number. An account in the group with no matching
                // associate row does not appear in the list.
                var associados = _context.Associados
                                         .AsNoTracking()
                                         .Where(q => contasCorrentes.Contains(q.ContaCorrente))
                                         .Select(associado => new GrupoEconomicoAssociadoViewModel
                                                              {
                                                                      Nome = associado.Nome,
                                                                      ContaCorrente = associado.ContaCorrente,
                                                                      Documento = associado.Documento
                                                              }).ToList();
                grupoEconomicoViewModel.Associados = associados;
            }

            // With a proposal id, the proposer's Bacen total comes from the proposal's payment
            // capacity, or 0 if there is none. Each guarantor is then appended with Avalista set.
            if (idProposta.HasValue)
            {
                var proposta = _context
                              .Propostas
                              .AsNoTracking()
                              .Include(q => q.CapacidadeDePagamento)
                              .Include(q => q.Avalistas.Select(a => a.Associado))
                              .Include(q => q.Associado)
                              .First(q => q.Id == idProposta);
                // First throws if the proposal does not exist or if the proposer's account is not
                // in the list.
                grupoEconomicoViewModel
                        .Associados
                        .First(q => q.ContaCorrente == proposta.Associado.ContaCorrente)
                        .BacenTotal = proposta.CapacidadeDePagamento?.BacenTotal ?? 0M;
                // A guarantor's document comes from its linked associate when there is one,
                // otherwise from the guarantor record itself.
                foreach(var avalista in proposta.Avalistas.Select(q => new
                                                                       {
                                                                               q.Nome,
                                                                               q.ContaCorrente,
                                                                               q.BacenTotal,
                                                                               Documento = q.Associado?.Documento ?? q.Documento
                                                                       }))
                {
                    grupoEconomicoViewModel.Associados
                                           .Add(new GrupoEconomicoAssociadoViewModel
                                                {
                                                        Nome = avalista.Nome, ContaCorrente = avalista.ContaCorrente,
                                                        BacenTotal = avalista.BacenTotal ?? 0M,
                                                        Avalista = true,
                                                        Documento = avalista.Documento,
                                                });
                }
            }

            return grupoEconomicoViewModel;
        }

        /// <summary>
        /// Groups the proposals whose status is in the active set by account and sums their Valor.
        /// The sum is written to the first list entry with that account. For example, active
        /// proposals of 10,000 and 5,000 on one account give ValorEmProposta 15,000.
        /// </summary>
        private void CarregarValorDasPropostas()
        {
            var status = StatusDaPropostaAgrupado.Ativas;
            var propostas = _context.Propostas
                                    .Where(q => status.Contains(q.Status) && _contas.Contains(q.Associado.ContaCorrente))
                                    .GroupBy(q => q.Associado.ContaCorrente, q => q.Valor)
                                    .Select(q => new { ContaCorrente = q.Key, Valor = q.Sum() });
            foreach (var item in propostas)
            {
                _grupoEconomico.Associados.First(q => q.ContaCorrente == item.ContaCorrente).ValorEmProposta = item.Valor;
            }
        }

        /// <summary>
        /// Bacen records are read newest first, and each one is matched to the first list entry
        /// with the same document.
        /// </summary>
        private void CarregarBacen()
        {
            var bacens = _context.Bacens
                                 .Where(q => _documentos.Contains(q.Documento))
                                 .OrderByDescending(q => q.DataDeAtualizacao);
            foreach (var item in bacens)
            {
                var associado = _grupoEconomico.Associados.First(q => q.Documento == item.Documento);
                // DataDeAtualizacao starts at DateTime.MinValue, so the newest record sets it and
                // any older record is skipped. For example, records dated March and then January:
                // March is written, and January is older than March, so it is skipped. A record
                // with an equal date is not skipped and overwrites the values.
                if(associado.DataDeAtualizacao > item.DataDeAtualizacao)
                    continue;
                // The proposer keeps a positive total that was taken from the proposal's payment
                // capacity. A zero total still gets filled from Bacen.
                if(associado.ContaCorrente == _contaCorrenteDoProponente
                   && associado.BacenTotal > 0M)
                    continue;
                associado.BacenTotal = item.BacenTotal;
                associado.DataDeAtualizacao = item.DataDeAtualizacao;
            }
        }
    }

    public sealed class GrupoEconomicoViewModel
    {
        public string Nome { get; set; }
        public int Numero { get; set; }
        /// <summary>
        /// The list starts empty so that the no-group branch can Add to it directly.
        /// </summary>
        public List<GrupoEconomicoAssociadoViewModel> Associados { get; set; } = new List<GrupoEconomicoAssociadoViewModel>();
    }

    public sealed class GrupoEconomicoAssociadoViewModel
    {
        public string ContaCorrente { get; set; }
        public string Documento { get; set; }
        public string Nome { get; set; }
        public decimal ValorEmProposta { get; set; }
        public bool Avalista { get; set; }
        public decimal BacenTotal { get; set; }
        /// <summary>
        /// This holds the date of the Bacen record that was applied. Its default,
        /// DateTime.MinValue, lets the first record seen win.
        /// </summary>
        public DateTime DataDeAtualizacao { get; set; }
    }
}
