/*
 * Edits a proposal's payment-capacity record and computes its result. DefinirCampos creates or
 * removes the record depending on the proposal, versions it, copies the edited values and
 * movements, and clears fields the resource type does not use. CalcularCapacidadeDePagamento then
 * asks the factory for a verifier and stores its verdict and HTML. RevogarPreAprovado revokes a
 * pre-approval, recreates an empty record and logs history. Only RevogarPreAprovado calls
 * SaveChanges; the other two methods change tracked entities that the caller must persist.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.CapacidadesDePagamento.Enums;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.ViewModels.Propostas;

using IronBug.Helpers;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    internal sealed class SalvadorDeCapacidadeDePagamento : ISalvadorDeCapacidadeDePagamento
    {
        #region Fields

        private readonly IParceiroRuralContext _context;
        private readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;

        #endregion

        #region Constructors

        public SalvadorDeCapacidadeDePagamento(IParceiroRuralContext context, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento)
        {
            _context = context;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns false with the validator's first error and changes nothing when revocation is
        /// not allowed.
        /// </summary>
        public bool RevogarPreAprovado(int idProposta, int idUsuario, out string erro)
        {
            var proposta = _context.Propostas.Find(idProposta);
            var usuario = _context.Usuarios.Find(idUsuario);

            if (!new PodeRevogarPreAprovado(proposta, usuario).ValidateStopWhenError(out erro))
            {
                return false;
            }

            proposta.PreAprovado.Aprovado = false;

            // Pre-approved proposals keep no capacity record because ValidarVinculo removes it, so
            // revoking may have to create an empty one with starting versions.
            if (proposta.CapacidadeDePagamento == null)
            {
                proposta.CapacidadeDePagamento = new CapacidadeDePagamento()
                {
                    IdProposta = idProposta,
                    Versao = 1,
                    VersaoDaProposta = 0,
                    VersaoDaSureg = 1,
                    BacenDesconsideradoFoiAprovado = BacenDesconsideradoFoiAprovado.NaoAnalisado,
                    Html = string.Empty
                };
            }

            _context.Historicos.Add(new Historico() { IdProposta = proposta.Id, Data = DateTime.Now, IdUsuario = idUsuario, AcaoDaProposta = AcaoDaProposta.CapacidadeDePagamentoRegovada });
            _context.SaveChanges();

            return true;
        }

        public void DefinirCampos(Proposta proposta, CapacidadeDePagamentoDaPropostaEditadaViewModel edicao, AvalistaDaPropostaEditadaViewModel[] avalistas)
        {
            // Read before ValidarVinculo, which may create the record and would hide that it is
            // new.
            var capagEhNova = proposta.CapacidadeDePagamento == null;

            ValidarVinculo(proposta);

            var capag = proposta.CapacidadeDePagamento;

            if (capag == null)
            {
                return;
            }

            // Example: proposal version 3 with a Sureg analysis at version 2 gives 5; without an
            // analysis it gives 3.
            var versaoAtual = proposta.Versao + (proposta.AnaliseSureg?.Versao ?? 0);

            // A new record, or one with no history yet, restarts at version 1. Otherwise a
            // mismatch snapshots the old state first. For example, a stored version of 4 against a
            // current version of 5 archives 4 and then stores 3 and 2 as the parts.
            if (capagEhNova || !capag.HistoricosDaCapacidadeDePagamento.Any())
            {
                capag.Versao = 1;
                capag.VersaoDaProposta = 1;
            }
            else if (versaoAtual != capag.Versao)
            {
                CapacidadeDePagamentoHelper.GerarHistorico(capag);
                capag.VersaoDaProposta = proposta.Versao;
                capag.VersaoDaSureg = proposta.AnaliseSureg?.Versao ?? 0;
                capag.Versao = versaoAtual;
            }

            // Criar in the factory reads the resource type through capag.Proposta, so this link
            // must be set before calculating.
            capag.Proposta = proposta;
            capag.PropostasIncluidasNoCalculo = null;
            // The previous result HTML is cleared because the inputs may have changed;
            // CalcularCapacidadeDePagamento regenerates it.
            capag.Html = string.Empty;

            if (edicao != null)
            {
                capag.ValorAFinanciar = edicao.ValorAFinanciar;
                capag.BacenCusteio = edicao.BacenCusteio;
                capag.BacenTotal = edicao.BacenTotal;
                capag.BacenAcimaDe360Dias = edicao.BacenAcimaDe360Dias;
                capag.ValorADesconsiderarDoBacen = edicao.ValorADesconsiderarDoBacen;
                capag.ValorDaCprExternaAte360Dias = edicao.ValorDaCprExternaAte360Dias;
                capag.ValorDaCprExternaAcimaDe360Dias = edicao.ValorDaCprExternaAcimaDe360Dias;
                capag.ValorADesconsiderarDoLimiteDeCusteio = edicao.ValorADesconsiderarDoLimiteDeCusteio;
                capag.MotivoDoValorADesconsiderarDoBacen = edicao.MotivoDoValorADesconsiderarDoBacen;
                capag.BacenPreenchidoAutomaticamente = edicao.BacenPreenchidoAutomaticamente;
                capag.BacenDesconsideradoFoiAprovado = edicao.BacenDesconsideradoFoiAprovado;
                capag.FaturamentoMedioMensal = edicao.FaturamentoMedioMensal;
                capag.ReceitaTotalAgropecuaria = edicao.ReceitaTotalAgropecuaria;
                capag.PatrimonioDoProponente = edicao.PatrimonioDoProponente;
                capag.CustoDeProducao = edicao.CustoDeProducao;
                capag.ManutencaoFamiliar = edicao.ManutencaoFamiliar;
                capag.Arrendamento = edicao.Arrendamento;
                capag.ConsiderarEncargos = edicao.ConsiderarEncargos;
                capag.PorcentagemDeEncargos = edicao.PorcentagemDeEncargos;
                capag.JustificativaAvalistaSemPortePatrimonial = edicao.JustificativaAvalistaSemPortePatrimonial;

                AtualizarMovimentacoes(capag, edicao);
            }

            // Runs after the edited values are copied, so a new record always takes the default:
            // charges are considered only for Custeio.
            if (capagEhNova)
            {
                capag.ConsiderarEncargos = proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Custeio;
            }

            // The amount to finance is raised to at least the proposal value. For example, an
            // edited 80000 on a 100000 proposal becomes 100000.
            if (capag.ValorAFinanciar < proposta.Valor)
            {
                capag.ValorAFinanciar = proposta.Valor;
            }

            AtualizarCapacidadeDePagamentoDosAvalistas(proposta, avalistas);

            // Must run last so that zeroing wins over any value copied from the edit.
            LimparCamposNaoNecessarios(capag, proposta);
        }

        public void CalcularCapacidadeDePagamento(Proposta proposta)
        {
            if (proposta.CapacidadeDePagamento == null)
            {
                return;
            }

            // Expects a record whose proposal has a resource type the factory maps. DefinirCampos
            // removes the record for Comercializacao.
            var verificador = _fabricaDeVerificadorDeCapacidadeDePagamento.Criar(proposta.CapacidadeDePagamento);

            proposta.CapacidadeDePagamento.Possui = verificador.Verificar();
            proposta.CapacidadeDePagamento.Html = CapacidadeDePagamentoHelper.GerarHtmlDeResultado(verificador);
        }

        private void ValidarVinculo(Proposta proposta)
        {
            if (DevePreencherCapacidadeDePagamento(proposta))
            {
                // Keeps an existing record and its movements, and creates one only when absent.
                proposta.CapacidadeDePagamento = proposta.CapacidadeDePagamento ?? new CapacidadeDePagamento();
            }
            else if (proposta.CapacidadeDePagamento != null)
            {
                // Detaching alone would leave the row in place, so it is also removed from the
                // context.
                _context.CapacidadesDePagamento.Remove(proposta.CapacidadeDePagamento);
                proposta.CapacidadeDePagamento = null;
            }
        }

        /// <summary>
        /// No record is needed once the proposal is pre-approved or when the resource is
        /// Comercializacao; every other case needs one.
        /// </summary>
        private static bool DevePreencherCapacidadeDePagamento(Proposta proposta)
        {
            if (proposta.PreAprovado?.Aprovado ?? false)
            {
                return false;
            }

            if (proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Comercializacao)
            {
                return false;
            }

            return true;
        }

        private void AtualizarMovimentacoes(CapacidadeDePagamento capag, CapacidadeDePagamentoDaPropostaEditadaViewModel edicao)
        {
            // The working list holds existing movements not yet matched; whatever is left after
            // the loop is deleted.
            var movimentacoes = capag.Movimentacoes.ToList();

            foreach (var item in edicao.Movimentacoes)
            {
                // An edited item whose Id matches no existing movement, such as a new row, adds a
                // fresh entity. Items added this way are not in the working list, so they are
                // never deleted below.
                var movimentacao = movimentacoes.SingleOrDefault(m => m.Id == item.Id);

                if (movimentacao == null)
                {
                    capag.Movimentacoes.Add(movimentacao = new Movimentacao());
                }

                movimentacao.Descricao = item.Descricao;
                movimentacao.Valor = item.Valor;
                movimentacao.Receita = item.Receita;

                movimentacoes.Remove(movimentacao);
            }

            // Unmatched movements are removed from both the navigation collection and the context
            // so the rows are deleted, not just orphaned.
            capag.Movimentacoes.RemoveRange(movimentacoes);
            _context.Movimentacoes.RemoveRange(movimentacoes);
        }

        private void AtualizarCapacidadeDePagamentoDosAvalistas(Proposta proposta, AvalistaDaPropostaEditadaViewModel[] avalistas)
        {
            // A null array leaves the guarantors untouched, while an empty array updates nobody.
            if (avalistas == null)
            {
                return;
            }

            foreach (var item in avalistas)
            {
                // Single throws if an edited Id matches no guarantor of this proposal, or matches
                // more than one.
                var avalista = proposta.Avalistas.Single(a => a.Id == item.Id);

                avalista.Patrimonio = item.Patrimonio;
                avalista.BacenTotal = item.BacenTotal;
            }
        }

        private static void LimparCamposNaoNecessarios(CapacidadeDePagamento capag, Proposta proposta)
        {
            var custeio = proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Custeio;
            var investimento = proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Investimento;
            var outros = proposta.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Outros;

            // Custeio and Investimento keep the agricultural fields, Outros keeps only the monthly
            // revenue, and only Custeio keeps charges. For example, an Investimento proposal has
            // both the monthly revenue and the charges zeroed.
            if (!custeio && !investimento)
            {
                capag.BacenCusteio = 0;
                capag.ReceitaTotalAgropecuaria = 0;
                capag.CustoDeProducao = 0;
                capag.ManutencaoFamiliar = 0;
                capag.Arrendamento = 0;
            }

            if (!outros)
            {
                capag.FaturamentoMedioMensal = 0;
            }

            if (!custeio)
            {
                capag.ConsiderarEncargos = false;
                capag.PorcentagemDeEncargos = 0;
            }
        }

        #endregion
    }
}
