/*
 * Saves a proposal's guarantee, with its optional guarantor and optional registry attachment,
 * inside one ambient transaction. SalvarAsync first upserts the guarantor, then saves the
 * matricula attachment through the attachment saver, and finally upserts the guarantee pointing at
 * both. The record's update date is touched only after the transaction commits.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;

namespace ParceiroRural.Domain.NovasPropostas
{
    internal class SalvadorDeNovaPropostaDeGarantia : ISalvadorDeNovaPropostaDeGarantia
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeNovaPropostaAnexo _salvadorDeNovaPropostaAnexo;
        private readonly IAtualizadorDeDataDeAtualizacaoDoCadastro _atualizadorDeDataDeAtualizacaoDoCadastro;

        public SalvadorDeNovaPropostaDeGarantia(IParceiroRuralContext context, ISalvadorDeNovaPropostaAnexo salvadorDeNovaPropostaAnexo, IAtualizadorDeDataDeAtualizacaoDoCadastro atualizadorDeDataDeAtualizacaoDoCadastro)
        {
            _context = context;
            _salvadorDeNovaPropostaAnexo = salvadorDeNovaPropostaAnexo;
            _atualizadorDeDataDeAtualizacaoDoCadastro = atualizadorDeDataDeAtualizacaoDoCadastro;
        }

        public async Task SalvarAsync(NovaPropostaRequest.Garantia request, int idUsuario)
        {
            // TransactionScopeAsyncFlowOption.Enabled lets the ambient transaction follow the
            // awaited attachment save; if anything throws before Complete, disposing the scope
            // rolls back the writes enlisted in it.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                var idsDosAnexosDasMatriculas = new List<int>();
                var avalista = SalvarAvalista(request);

                if (request.Matricula != null)
                {
                    // Wraps the single matricula in a one-element DadosDaMatricula keyed by the
                    // proposal id, the shape the attachment saver takes.
                    var dadosDaMatricula = new NovaPropostaRequest.DadosDaMatricula
                    {
                        Id = request.IdProposta,
                        Matriculas = new[] { request.Matricula }
                    };

                    idsDosAnexosDasMatriculas = await _salvadorDeNovaPropostaAnexo
                        .SalvarAsync(dadosDaMatricula, idUsuario, false);
                }

                SalvarGarantia(request, avalista, idsDosAnexosDasMatriculas);
                scope.Complete();
            }

            // Runs after the scope is disposed, so it is outside the transaction: a failure here
            // leaves the guarantee saved.
            await _atualizadorDeDataDeAtualizacaoDoCadastro.AtualizarAsync(request.IdProposta);
        }

        private Avalista SalvarAvalista(NovaPropostaRequest.Garantia request)
        {
            var avalistaRequest = request.Avalista;

            if (avalistaRequest != null)
            {
                var avalista = new Avalista
                {
                    Id = avalistaRequest.Id,
                    IdAssociado = avalistaRequest.IdAssociado,
                    IdProposta = request.IdProposta,
                    ContaCorrente = avalistaRequest.ContaCorrente,
                    Documento = avalistaRequest.Documento,
                    Nome = avalistaRequest.Nome,
                };

                // AddOrUpdate inserts or updates by key, and the immediate SaveChanges makes
                // avalista.Id hold the stored key before SalvarGarantia reads it.
                _context.Avalistas.AddOrUpdate(avalista);
                _context.SaveChanges();

                return avalista;
            }

            return null;
        }

        private void SalvarGarantia(NovaPropostaRequest.Garantia request, Avalista avalista, List<int> idsMatriculas)
        {
            int? idAnexoDaMatricula = null;

            // Only the first returned attachment id is kept; with no matricula the list is empty
            // and IdMatricula stays null.
            if (idsMatriculas.Any())
            {
                idAnexoDaMatricula = idsMatriculas.First();
            }

            // IdAvalista is null when the request had no guarantor, because SalvarAvalista
            // returned null.
            var garantia = new Garantia
            {
                Id = request.Id,
                IdProposta = request.IdProposta,
                IdTipoGarantia = request.IdTipoGarantia,
                IdAvalista = avalista?.Id,
                IdMatricula = idAnexoDaMatricula,
                Grau = request.Grau,
                Reforco = request.Reforco,
                JustificativaGrau = request.JustificativaGrau
            };

            _context.Garantias.AddOrUpdate(garantia);
            _context.SaveChanges();
        }
    }
}
