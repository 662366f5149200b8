/*
 * Persists a new-proposal wizard step by step. One overload creates the proposal, and each other
 * overload takes one request part, loads the proposal by id with First and writes that part's
 * fields. Creation must come first, because First throws when the id does not exist. The
 * associate-data and insurance steps reconcile existing PropostaAnexo links in the context and
 * pass new files to the injected attachment saver, together with the proposal id and the session
 * user id.
 */
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
namespace ParceiroRural.Domain.NovasPropostas {
    public sealed class SalvadorDeNovaProposta : ISalvadorDeNovaProposta {
        private readonly IParceiroRuralContext _context;
        private readonly Anexos.ISalvadorDeAnexos _salvadorDeAnexo;
        private readonly IAtualizadorDeDataDeAtualizacaoDoCadastro _atualizadorDeDataDeAtualizacaoDoCadastro;
        public SalvadorDeNovaProposta(
            IParceiroRuralContext context,
            Anexos.ISalvadorDeAnexos salvadorDeAnexo,
            IAtualizadorDeDataDeAtualizacaoDoCadastro atualizadorDeDataDeAtualizacaoDoCadastro) {
            _context = context;
            _salvadorDeAnexo = salvadorDeAnexo;
            _atualizadorDeDataDeAtualizacaoDoCadastro = atualizadorDeDataDeAtualizacaoDoCadastro;
        }
        /// <summary>
        /// Creates the proposal in editing status, version 1, with the session user as creator. It
        /// saves before calling the registration-date updater because the generated Id is only
        /// filled in by SaveChangesAsync, and that Id is both passed to the updater and returned.
        /// </summary>
        public async Task<int> SalvarAsync(NovaPropostaRequest.Criacao request, UsuarioSessao usuarioDaSessao) {
            var proposta = new Proposta {
                IdAssociado = request.IdAssociado,
                IdUnidadeAtendimento = request.IdUnidadeAtendimento,
                IdTipoEmprestimo = request.IdTipoEmprestimo,
                IdTipoDeCultura = request.IdTipoDeCultura,
                IdColaborador = usuarioDaSessao.Id,
                Valor = request.Valor,
                DataCriacao = DateTime.Now,
                Versao = 1,
                Status = StatusDaProposta.Edicao,
                PularFaseDoTecnico = true,
                FluxoNovo = true,
                SeguroTranquilidadeFinanceira = SeguroTranquilidadeFinanceira.NaoDefinido
            };
            _context.Propostas.Add(proposta);
            await _context.SaveChangesAsync();
            await _atualizadorDeDataDeAtualizacaoDoCadastro.AtualizarAsync(proposta.Id);
            return proposta.Id;
        }
        /// <summary>
        /// Updates only loan type and value; the DadosDeLimite step compares its limit against this
        /// Valor.
        /// </summary>
        public void Salvar(NovaPropostaRequest.DadosDaProposta request) {
            Proposta proposta = _context.Propostas.First(q => q.Id == request.Id);
            proposta.IdTipoEmprestimo = request.IdTipoEmprestimo;
            proposta.Valor = request.Valor;
            _context.SaveChanges();
        }
        /// <summary>
        /// Reconciles only attachments of the two required types listed here against the request.
        /// Stored ones missing from the request are removed, ones with a positive Id get their
        /// dates updated, and ones with Id 0 are new.
        /// </summary>
        public async Task SalvarAsync(NovaPropostaRequest.DadosAdicionaisDoAssociado request, UsuarioSessao usuarioDaSessao) {
            TipoDeAnexoNecessario[] tiposDeAnexoNecessario = {
                TipoDeAnexoNecessario.CertidaoNegativaDeDebitos,
                TipoDeAnexoNecessario.ExtratoDaDap };
            Anexos.Anexo[] anexos = request.Anexos
                .Select(q => q.Converter())
                .ToArray();
            var anexosDoBanco = _context.PropostaAnexos
                .Include(q => q.Anexo.AnexoNecessario)
                .Where(
                    q => q.IdProposta == request.Id
                      && q.Anexo.AnexoNecessario.Tipo.HasValue
                      && tiposDeAnexoNecessario.Contains(q.Anexo.AnexoNecessario.Tipo.Value)
                )
                .ToList();
            var idsPropostaAnexo = anexosDoBanco
                .Select(q => q.IdAnexo)
                .ToArray();
            var idsAtuais = anexos
                .Where(q => q.Id > 0)
                .Select(q => q.Id)
                .ToArray();
            // Example: stored ids {4,5} and request ids {5,0} give idsARemover {4} and
            // idsAAtualizar {5}, and the Id 0 attachment goes to the saver.
            var idsARemover = idsPropostaAnexo
                .Except(idsAtuais)
                .ToArray();
            var idsAAtualizar = idsPropostaAnexo
                .Where(q => idsAtuais.Contains(q))
                .ToList();
            if (idsARemover.Any()) {
                var anexosARemover = anexosDoBanco.Where(q => idsARemover.Contains(q.IdAnexo))
                    .Select(q => q.Anexo)
                    .ToList();
                // The attachment rows themselves are deleted only when every selected one has a
                // null AnalisesSuregAnexo; otherwise only the links are dropped.
                if (anexosARemover.All(q => q.AnalisesSuregAnexo == null)) {
                    _context.Anexos.RemoveRange(anexosARemover);
                }
                _context.PropostaAnexos.RemoveRange(
                    anexosDoBanco.Where(q => idsARemover.Contains(q.IdAnexo)));
                await _context.SaveChangesAsync();
            }
            foreach (Anexos.Anexo anexo in anexos.Where(q => idsAAtualizar.Contains(q.Id)).ToList()) {
                Anexos.Anexo anexoDoBanco = anexosDoBanco.Select(q => q.Anexo)
                    .First(q => q.Id == anexo.Id);
                anexoDoBanco.DataEmissao = anexo.DataEmissao;
                anexoDoBanco.DataVencimento = anexo.DataVencimento;
            }
            await _context.SaveChangesAsync();
            // Only Id 0 counts as new, so a negative Id falls into neither the update set nor the
            // create set.
            var anexosACadastrar = anexos.Where(q => q.Id == 0)
                .ToArray();
            await _salvadorDeAnexo.SalvarAsync(anexosACadastrar, request.Id, usuarioDaSessao.Id);
        }
        /// <summary>
        /// Keeps PreAprovado and CapacidadeDePagamento from coexisting. With a pre-approved limit,
        /// the record is created if needed and any payment capacity is deleted. Without one, an
        /// existing PreAprovado is deleted and the payment capacity is left untouched.
        /// </summary>
        public void Salvar(NovaPropostaRequest.DadosDeLimite request) {
            Proposta proposta = _context.Propostas
                .Include(q => q.PreAprovado)
                .Include(q => q.CapacidadeDePagamento)
                .First(q => q.Id == request.Id);
            Propostas.PreAprovado? preAprovado = proposta.PreAprovado;
            CapacidadesDePagamento.CapacidadeDePagamento? capacidadeDePagamento = proposta.CapacidadeDePagamento;
            if (request.PossuiLimitePreAprovado) {
                if (preAprovado == null) {
                    preAprovado = new Propostas.PreAprovado {
                        IdProposta = proposta.Id,
                    };
                    _context.PreAprovados.Add(preAprovado);
                }
                // Approved when the available limit covers the proposal value, for example a limit
                // of 50000 against a value of 40000 gives true. The next line requires a limit
                // value whenever the flag is set, since Value throws on null.
                preAprovado.Aprovado = request.ValorDisponivelNoLimitador >= proposta.Valor;
                preAprovado.ValorDisponivelNoLimitador = request.ValorDisponivelNoLimitador!.Value;
                if (capacidadeDePagamento != null) {
                    _context.CapacidadesDePagamento.Remove(capacidadeDePagamento);
                }
            } else if (preAprovado != null) {
                    _context.PreAprovados.Remove(preAprovado);
            }
            _context.SaveChanges();
        }
        /// <summary>
        /// Saves the insurance fields first. It then removes existing policy links when the
        /// proposal is not insured or a new policy file arrives, and finally stores that file
        /// through the attachment saver. A new upload therefore replaces the old policy links
        /// instead of adding to them.
        /// </summary>
        public async Task SalvarAsync(NovaPropostaRequest.DadosDoSeguro request, UsuarioSessao usuarioDaSessao) {
            Proposta proposta = _context.Propostas
                .Include(q => q.PropostaAnexos)
                .First(q => q.Id == request.Id);
            proposta.SituacaoDoSeguro = request.SituacaoDoSeguro;
            proposta.SeguroTranquilidadeFinanceira = request.SeguroTranquilidadeFinanceira;
            await _context.SaveChangesAsync();
            // An insured proposal with no new file keeps its current policy links.
            if (proposta.SituacaoDoSeguro != SituacaoDoSeguro.ComSeguro ||
                !string.IsNullOrWhiteSpace(request.AnexoDaApoliceDeSeguro?.Arquivo.Base64)) {
                IEnumerable<PropostaAnexo> propostasAnexosApolice = proposta.PropostaAnexos
                    .Where(
                        q => q.Anexo.IdAnexoNecessario != null
                          && q.Anexo.AnexoNecessario!.Tipo == TipoDeAnexoNecessario.ApoliceDoSeguro);
                _context.PropostaAnexos.RemoveRange(propostasAnexosApolice);
                await _context.SaveChangesAsync();
            }
            if (request.AnexoDaApoliceDeSeguro != null
                && !string.IsNullOrWhiteSpace(request.AnexoDaApoliceDeSeguro.Arquivo.Base64)) {
                Anexos.Anexo anexo = request.AnexoDaApoliceDeSeguro.Converter();
                await _salvadorDeAnexo.SalvarAsync(new[] { anexo }, proposta.Id, usuarioDaSessao.Id);
            }
        }
        /// <summary>
        /// This overload and the parecer one copy request fields straight onto the proposal and
        /// save synchronously.
        /// </summary>
        public void Salvar(NovaPropostaRequest.DadosDaCondicaoDaOperacao request) {
            Proposta proposta = _context.Propostas.First(q => q.Id == request.Id);
            proposta.TipoDeTaxa = request.TipoDeTaxa;
            proposta.IdIndexadorDeJuros = request.IdIndexadorDeJuros;
            proposta.Juros = request.Juros;
            proposta.Periodo = request.Periodo;
            proposta.PeriodicidadeDasParcelas = request.PeriodicidadeDasParcelas;
            proposta.NumeroDeParcelasDaOperacao = request.NumeroDeParcelasDaOperacao;
            _context.SaveChanges();
        }
        public void Salvar(NovaPropostaRequest.DadosDoParecer request) {
            Proposta proposta = _context.Propostas.First(q => q.Id == request.Id);
            proposta.Parecer = request.Parecer;
            _context.SaveChanges();
        }
    }
}
