/*
 * Refreshes credit-exposure figures for a proposal's guarantors and for the proponent's economic
 * group from the external service. Atualizar loads the proposal into _proposta, then runs the
 * guarantor pass and the group pass in that order, each saving on its own. The group pass also
 * removes duplicate Bacen rows per document before upserting.
 */
using System;
using System.Threading.Tasks;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Integracoes;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Bacens
{
    internal class AtualizadorDeBacenDosEnvolvidosNaProposta : IAtualizadorDeBacenDosEnvolvidosNaProposta
    {
        private readonly IParceiroRuralContext _context;
        private readonly IBelterelSydaviaService _service;
        /// <summary>
        /// Set by Atualizar and read by both private passes; concurrent calls on one instance would
        /// overwrite it mid-update.
        /// </summary>
        private Proposta _proposta;
        public AtualizadorDeBacenDosEnvolvidosNaProposta(IParceiroRuralContext context, IBelterelSydaviaService service)
        {
            _context = context;
            _service = service;
        }
        public async Task Atualizar(int id)
        {
            // The Includes load guarantors with their associates and the proponent's associate,
            // which the later passes read.
            _proposta = _context.Propostas.Include(q => q.Avalistas.Select(a => a.Associado)).Include(q => q.Associado).FirstOrDefault(q => q.Id == id);
            if (_proposta == null)
                throw new Exception("Proposta não encontrada para atualizar grupo econômico");

            await AtualizarAvalistaAsync();
            await AtualizarGrupoEconomicoAsync();
        }

        private async Task AtualizarAvalistaAsync()
        {
            var associados = _proposta.Avalistas;
            foreach (var avalista in associados)
            {
                // Falls back to the guarantor's own document when it has no linked associate or the associate has none.
                var documento = avalista.Associado?.Documento ?? avalista.Documento;
                var dadosDoAvalista = await _service.ConsultarAvalista(documento);
                if (dadosDoAvalista != null)
                {
                    avalista.BacenTotal = dadosDoAvalista.ValorBacenCusteioTotal;
                    avalista.Patrimonio = dadosDoAvalista.ValorPatrimonial;
                }
            }
            _context.SaveChanges();
        }
        private async Task AtualizarGrupoEconomicoAsync()
        {
            // Gathers the current accounts of every member of any economic group containing the
            // proponent's account; an account in two such groups appears twice.
            var contasCorrentes = _context.GruposEconomicos
                .Include(q => q.AssociadosDoGrupoEconomico.Select(age => age.GrupoEconomico))
                .Where(q => q.AssociadosDoGrupoEconomico.Any(age => age.ContaCorrente == _proposta.Associado.ContaCorrente))
                .SelectMany(q => q.AssociadosDoGrupoEconomico)
                .Select(q => q.ContaCorrente)
                .ToList();

            // Keeps the proponent in scope even when it belongs to no group; repeated accounts do
            // no harm to Contains.
            contasCorrentes.Add(_proposta.Associado.ContaCorrente);
            var associadosDoGrupoEconomico = _context.Associados.Where(associado => contasCorrentes.Contains(associado.ContaCorrente));
            var documentos = associadosDoGrupoEconomico.Select(a => a.Documento).ToArray();
            var bacens = _context.Bacens.Where(q => documentos.Contains(q.Documento));

            // For each document with more than one row, keeps the newest by DataDeAtualizacao and
            // selects the rest; three rows for one document give two to delete.
            var bacensDuplicados = bacens
                .GroupBy(b => b.Documento)
                .Where(g => g.Count() > 1)
                .SelectMany(g => g.OrderByDescending(b => b.DataDeAtualizacao).Skip(1))
                .ToList();

            if (bacensDuplicados.Any())
            {
                _context.Bacens.RemoveRange(bacensDuplicados);
                _context.SaveChanges();
            }

            // bacens is a deferred query, so this re-reads the table after the deletion above,
            // leaving one row per document for ToDictionary.
            var dicionarioDeBacen = bacens.ToDictionary(q => q.Documento, q => q);

            foreach (var associado in associadosDoGrupoEconomico)
            {
                var documento = associado.Documento;
                var bacen = await _service.ConsultarBacen(documento);
                if (bacen != null)
                {
                    // A document with no stored row gets a new Bacen, which the final SaveChanges
                    // inserts.
                    if (!dicionarioDeBacen.TryGetValue(documento, out Bacen bacenAtual))
                    {
                        bacenAtual = new Bacen { Documento = bacen.Documento };
                        _context.Bacens.Add(bacenAtual);
                    }
                    bacenAtual.BacenTotal = bacen.ValorBacenCusteioTotal;
                    bacenAtual.BacenCusteioAte360 = bacen.ValorBacenCusteioAte360dias;
                    bacenAtual.BacenAcimaDe360 = bacen.ValorBacenCusteioAcima360dias;
                    bacenAtual.DataDeAtualizacao = DateTime.Now;
                }
            }
            _context.SaveChanges();
        }
    }
}
