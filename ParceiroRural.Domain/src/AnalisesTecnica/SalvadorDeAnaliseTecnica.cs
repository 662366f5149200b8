/*
 * Saves a technician's technical-analysis form for a proposal. Salvar loads the proposal, and the
 * technician for the given user id, into fields. Inside one TransactionScope it then upserts the
 * AnaliseTecnica and DadosDaProposta rows and stores the technician's ASTEC account and the
 * proposal quantity. After the scope completes, it calls Baixar on the reseller and shop
 * pre-proposal message managers and copies the proposal's attachments into the analysis. The
 * private steps read _viewModel, _proposta and _tecnicoAgronomo, so they depend on Salvar setting
 * those fields first.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Revendas;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    internal sealed class SalvadorDeAnaliseTecnica : ISalvadorDeAnaliseTecnica
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGerenciadorDeMensagensDaPrePropostaDoLojista _gerenciadorDeMensagensDaPrePropostaDoLojista;
        private readonly IGerenciadorDeMensagensDaRevenda _gerenciadorDeMensagensDaRevenda;
        private readonly IDuplicadorDeProposta _duplicadorDeProposta;

        /// <summary>
        /// Per-call state shared by the private save steps; each Salvar call overwrites it.
        /// </summary>
        private AnaliseTecnicaViewModel _viewModel;
        private TecnicoAgronomo _tecnicoAgronomo;
        private Proposta _proposta;

        public SalvadorDeAnaliseTecnica(IParceiroRuralContext context, IGerenciadorDeMensagensDaPrePropostaDoLojista gerenciadorDeMensagensDaPrePropostaDoLojista, IGerenciadorDeMensagensDaRevenda gerenciadorDeMensagensDaRevenda, IDuplicadorDeProposta duplicadorDeProposta)
        {
            _context = context;
            _gerenciadorDeMensagensDaPrePropostaDoLojista = gerenciadorDeMensagensDaPrePropostaDoLojista;
            _gerenciadorDeMensagensDaRevenda = gerenciadorDeMensagensDaRevenda;
            _duplicadorDeProposta = duplicadorDeProposta;
        }

        public void Salvar(AnaliseTecnicaViewModel viewModel, int idUsuario)
        {
            _viewModel = viewModel;
            // First throws when the proposal or the technician is missing, and does so before the
            // transaction opens, so nothing is written in that case.
            _proposta = _context.Propostas.First(q => q.Id == viewModel.IdProposta);
            _tecnicoAgronomo = _context.TecnicosAgronomos.First(q => q.IdUsuario == idUsuario);

            // Each step calls SaveChanges on its own; the scope makes all of those writes commit
            // together, or roll back if any step throws before Complete.
            using (var transaction = new TransactionScope())
            {
                SalvarAnaliseTecnica();
                SalvarDadosDaProposta();
                AtualizarTecnicoAgronomo();
                AtualizarQuantidadeDaProposta();
                transaction.Complete();
            }

            // These calls run after the scope is disposed, so an exception here leaves the
            // analysis data already committed.
            _gerenciadorDeMensagensDaRevenda.Baixar(_proposta.Id);
            _gerenciadorDeMensagensDaPrePropostaDoLojista.Baixar(_proposta.Id);
            _duplicadorDeProposta.CopiarAnexosParaAnaliseTecnica(_proposta.Id);
        }

        private void SalvarAnaliseTecnica()
        {
            // One analysis per proposal is assumed; when several match, only the first is updated.
            var analiseTecnica = _context.AnalisesTecnicas.FirstOrDefault(q => q.IdProposta == _viewModel.IdProposta);

            // DataCriacao is set only when a new analysis is created, so later saves keep the
            // original creation date.
            if (analiseTecnica == null)
            {
                analiseTecnica = new AnaliseTecnica { IdProposta = _viewModel.IdProposta };
                analiseTecnica.DataCriacao = System.DateTime.Now;
            }

            analiseTecnica.ValorAstec = _viewModel.ValorAstec;
            analiseTecnica.PorcentagemAstec = _viewModel.PorcentagemAstec;
            analiseTecnica.ValorOrcado = _viewModel.ValorOrcado;
            analiseTecnica.ValorRecursoProprio = _viewModel.ValorRecursoProprio;
            analiseTecnica.ValorFinanciado = _viewModel.ValorFinanciado;
            analiseTecnica.Observacao = _viewModel.Observacao;

            // AddOrUpdate matches on the primary key, so a new object with Id 0 is inserted and a
            // loaded one is updated.
            _context.AnalisesTecnicas.AddOrUpdate(analiseTecnica);
            _context.SaveChanges();
        }

        private void SalvarDadosDaProposta()
        {
            // Same lookup-or-create upsert as the analysis, but without a creation date.
            var dadosDaProposta = _context.DadosDaPropostas.FirstOrDefault(q => q.IdProposta == _viewModel.IdProposta);

            if (dadosDaProposta == null)
            {
                dadosDaProposta = new DadosDaProposta { IdProposta = _viewModel.IdProposta };
            }

            dadosDaProposta.IdRegimeDeCriacao = _viewModel.IdRegimeDeCriacao;
            dadosDaProposta.Safra = _viewModel.Safra;
            dadosDaProposta.Prazo = _viewModel.Prazo;
            dadosDaProposta.Carencia = _viewModel.Carencia;
            dadosDaProposta.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare = _viewModel.JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare;

            _context.DadosDaPropostas.AddOrUpdate(dadosDaProposta);
            _context.SaveChanges();
        }

        private void AtualizarTecnicoAgronomo()
        {
            // _tecnicoAgronomo was loaded through this context and is tracked, so assigning the
            // field and saving persists it.
            _tecnicoAgronomo.ContaCorrenteParaAstec = _viewModel.ContaCorrenteParaAstec;
            _context.SaveChanges();
        }

        private void AtualizarQuantidadeDaProposta()
        {
            // The quantity lives on the proposal itself, not on the analysis.
            _proposta.QuantidadeUnidadeMedida = _viewModel.QuantidadeUnidadeMedida;
            _context.SaveChanges();
        }
    }
}
