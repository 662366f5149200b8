/*
 * Keeps a proposal's CedulaDoProdutorRural in step with its loan type and copies edited values
 * onto it. Salvar finds the proposal, runs DefinirCampos and saves the context. DefinirCampos
 * first calls ValidarVinculo to create or remove the CPR, copies the view model's fields, then
 * nulls each field that DevePreencherCampo rejects for the current culture type or mode.
 * DevePreencherCampo is also the rule behind DeveInformarDataDePlantio and
 * DeveInformarDataDeColheita.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels.Propostas;
using System;

namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    internal class SalvadorDeCedulaDoProdutorRural : ISalvadorDeCedulaDoProdutorRural
    {
        private readonly IParceiroRuralContext _contexto;

        public SalvadorDeCedulaDoProdutorRural(IParceiroRuralContext contexto)
        {
            _contexto = contexto;
        }

        /// <summary>
        /// Requires proposta.TipoDeEmprestimo to be loaded. When the loan type takes a CPR, an
        /// existing one is kept and a missing one is created. Otherwise an existing CPR is removed
        /// from the context as well as detached, so the next save deletes it.
        /// </summary>
        public void ValidarVinculo(Proposta proposta)
        {
            if (proposta.TipoDeEmprestimo.CedulaDeProdutorRural)
            {
                proposta.CedulaDoProdutorRural = proposta.CedulaDoProdutorRural ?? new CedulaDoProdutorRural();
            }
            else if (proposta.CedulaDoProdutorRural != null)
            {
                _contexto.CedulasDeProdutorRural.Remove(proposta.CedulaDoProdutorRural);
                proposta.CedulaDoProdutorRural = null;
            }
        }

        public void Salvar(int idProposta, CedulaDoProdutorRuralDaPropostaEditadaViewModel edicao)
        {
            // Find yields null for an unknown id, and ValidarVinculo would then dereference it, so
            // idProposta must exist. Changes are persisted only here, not in DefinirCampos.
            DefinirCampos(_contexto.Propostas.Find(idProposta), edicao);
            _contexto.SaveChanges();
        }

        public void DefinirCampos(Proposta proposta,  CedulaDoProdutorRuralDaPropostaEditadaViewModel edicao)
        {
            ValidarVinculo(proposta);

            // Read after ValidarVinculo, so it is null only when the loan type takes no CPR; a
            // null edicao leaves just the link adjustment.
            CedulaDoProdutorRural cedulaDoProdutorRural = proposta.CedulaDoProdutorRural;

            if (cedulaDoProdutorRural != null && edicao != null)
            {
                cedulaDoProdutorRural.IdTipoDeCultura = edicao.IdTipoDeCultura;
                // TipoDeCultura is reloaded from the new id so that LimparCamposNaoNecessarios,
                // which reads the culture type's flags, judges the fields by the culture just
                // chosen and not by one loaded earlier.
                cedulaDoProdutorRural.TipoDeCultura = _contexto.TiposDeCulturaDaCedulaDeProdutorRural.Find(cedulaDoProdutorRural.IdTipoDeCultura);
                cedulaDoProdutorRural.AnosExercicioParaJuridica = edicao.AnosExercicioParaJuridica;
                cedulaDoProdutorRural.AreaTotal = edicao.AreaTotal;
                cedulaDoProdutorRural.FaseDeProducao = edicao.FaseDeProducao;
                cedulaDoProdutorRural.Periodos = edicao.Periodos;
                cedulaDoProdutorRural.PrecoUnitarioDaComercializacao = edicao.PrecoUnitarioDaComercializacao;
                cedulaDoProdutorRural.PrecoUnitarioParaJuridica = edicao.PrecoUnitarioParaJuridica;
                cedulaDoProdutorRural.PrecoUnitarioEsperado = edicao.PrecoUnitarioEsperado;
                cedulaDoProdutorRural.ProducaoTotal = edicao.ProducaoTotal;
                cedulaDoProdutorRural.ProdutividadeEsperadaPorAnimal = edicao.ProdutividadeEsperadaPorAnimal;
                cedulaDoProdutorRural.ProdutividadeEsperadaPorHectare = edicao.ProdutividadeEsperadaPorHectare;
                cedulaDoProdutorRural.QuantidadeDeAnimais = edicao.QuantidadeDeAnimais;
                cedulaDoProdutorRural.QuantidadeDeProdutoDaCpr = edicao.QuantidadeDeProdutoDaCpr;
                cedulaDoProdutorRural.QuantidadeDoTermoDeDepositoDaComercializacao = edicao.QuantidadeDoTermoDeDepositoDaComercializacao;
                cedulaDoProdutorRural.QuantidadeParaJuridica = edicao.QuantidadeParaJuridica;
                cedulaDoProdutorRural.QuantidadeTotalDeAnimais = edicao.QuantidadeTotalDeAnimais;
                cedulaDoProdutorRural.RegimeDeCriacao = edicao.RegimeDeCriacao;
                cedulaDoProdutorRural.IdTipoDeAnimal = edicao.IdTipoDeAnimal;
                cedulaDoProdutorRural.TipoDeOvo = edicao.TipoDeOvo;
                cedulaDoProdutorRural.Safras = edicao.Safras;

                // The purpose text is overwritten only when this flag is set, so an edit without
                // it keeps the stored text.
                if (edicao.AtualizarFinalidadeDoFinanciamento)
                {
                    cedulaDoProdutorRural.FinalidadeDoFinanciamento = edicao.FinalidadeDoFinanciamento;
                }

                // Must run after all the copies, or values just copied into unused fields would
                // survive.
                LimparCamposNaoNecessarios(cedulaDoProdutorRural);
            }
        }

        /// <summary>
        /// True when either plantio date applies. Both names map to the culture's DataDePlantio
        /// flag, and when EhJuridica or EstaEmFaseDeComercializacao holds, neither name is in the
        /// allowed lists, so the result is false.
        /// </summary>
        public bool DeveInformarDataDePlantio(CedulaDoProdutorRural cpr)
        {
            return
                DevePreencherCampo(cpr, "DataInicialDePlantio", c => c.DataDePlantio)
                || DevePreencherCampo(cpr, "DataFinalDePlantio", c => c.DataDePlantio);
        }

        public bool DeveInformarDataDeColheita(CedulaDoProdutorRural cpr)
        {
            return
                DevePreencherCampo(cpr, "DataInicialDeColheita", c => c.DataDeColheita)
                || DevePreencherCampo(cpr, "DataFinalDeColheita", c => c.DataDeColheita);
        }

        /// <summary>
        /// The five lines without a selector have no culture flag, so outside the EhJuridica and
        /// EstaEmFaseDeComercializacao cases those fields are always cleared. For example, a CPR
        /// for which EhJuridica holds keeps FaseDeProducao and the three ParaJuridica fields and
        /// loses AreaTotal, Safras and the rest. IdTipoDeCultura and FinalidadeDoFinanciamento are
        /// never cleared here.
        /// </summary>
        private void LimparCamposNaoNecessarios(CedulaDoProdutorRural cpr)
        {
            if (!DevePreencherCampo(cpr, nameof(cpr.AreaTotal), c => c.AreaTotal)) cpr.AreaTotal = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.FaseDeProducao), c => c.FaseDeProducao)) cpr.FaseDeProducao = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.Periodos), c => c.Periodos)) cpr.Periodos = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.PrecoUnitarioEsperado), c => c.PrecoUnitarioEsperado)) cpr.PrecoUnitarioEsperado = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.ProducaoTotal), c => c.ProducaoTotal)) cpr.ProducaoTotal = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.ProdutividadeEsperadaPorAnimal), c => c.ProdutividadeEsperadaPorAnimal)) cpr.ProdutividadeEsperadaPorAnimal = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.ProdutividadeEsperadaPorHectare), c => c.ProdutividadeEsperadaPorHectare)) cpr.ProdutividadeEsperadaPorHectare = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.QuantidadeDeAnimais), c => c.QuantidadeDeAnimais)) cpr.QuantidadeDeAnimais = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.QuantidadeDeProdutoDaCpr), c => c.QuantidadeDeProdutoDaCpr)) cpr.QuantidadeDeProdutoDaCpr = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.QuantidadeTotalDeAnimais), c => c.QuantidadeTotalDeAnimais)) cpr.QuantidadeTotalDeAnimais = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.RegimeDeCriacao), c => c.RegimeDeCriacao)) cpr.RegimeDeCriacao = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.Safras), c => c.Safras)) cpr.Safras = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.IdTipoDeAnimal), c => c.TipoDeAnimal)) cpr.IdTipoDeAnimal = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.TipoDeOvo), c => c.TipoDeOvo)) cpr.TipoDeOvo = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.AnosExercicioParaJuridica))) cpr.AnosExercicioParaJuridica = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.PrecoUnitarioParaJuridica))) cpr.PrecoUnitarioParaJuridica = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.QuantidadeParaJuridica))) cpr.QuantidadeParaJuridica = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.PrecoUnitarioDaComercializacao))) cpr.PrecoUnitarioDaComercializacao = null;
            if (!DevePreencherCampo(cpr, nameof(cpr.QuantidadeDoTermoDeDepositoDaComercializacao))) cpr.QuantidadeDoTermoDeDepositoDaComercializacao = null;
        }

        /// <summary>
        /// Checks run in a fixed order. With no culture type, no field is used. Next, EhJuridica
        /// allows only four named fields, and after that EstaEmFaseDeComercializacao allows only
        /// three. Only otherwise does the culture type's flag, read by campo, decide, and a missing
        /// campo gives false. Names are matched exactly against property names.
        /// </summary>
        private bool DevePreencherCampo(CedulaDoProdutorRural cpr, string nome, Func<TiposDeCulturaDaCedulaDeProdutorRural.ICamposCustomizaveisDaCedulaDoProdutorRural, bool> campo = null)
        {
            if (cpr?.TipoDeCultura == null) return false;
            if (Helpers.CedulaDoProdutorRuralHelper.EhJuridica(cpr)) return nome == nameof(CedulaDoProdutorRural.FaseDeProducao) || nome == nameof(CedulaDoProdutorRural.QuantidadeParaJuridica) || nome == nameof(CedulaDoProdutorRural.AnosExercicioParaJuridica) || nome == nameof(CedulaDoProdutorRural.PrecoUnitarioParaJuridica);
            if (Helpers.CedulaDoProdutorRuralHelper.EstaEmFaseDeComercializacao(cpr)) return nome == nameof(CedulaDoProdutorRural.FaseDeProducao) || nome == nameof(CedulaDoProdutorRural.QuantidadeDoTermoDeDepositoDaComercializacao) || nome == nameof(CedulaDoProdutorRural.PrecoUnitarioDaComercializacao);
            return campo != null && campo(cpr.TipoDeCultura);
        }
    }
}
