/*
 * Checks that a proposal's rural producer note (CPR) has its required fields filled, and records
 * the display name of each empty one so ErrorMessage can list them. The constructor caches the
 * note and two mode flags taken from it. IsSatisfiedBy then runs a fixed sequence of field checks,
 * each gated by those flags. Culture-driven checks apply only when the note is neither
 * legal-entity nor in the commercialization phase, legal-entity checks apply only when it is
 * legal-entity, and commercialization checks apply only in that phase. ErrorMessage reads the list
 * that IsSatisfiedBy fills, so it is meaningful only after that call.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;
using System.Collections.Generic;
using System.Linq;
using System;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.CedulasDeProdutorRural;
namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    public sealed class CedulaDoProdutorRuralDeveSerValida : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly CedulaDoProdutorRural _cpr;
        private readonly bool _ehJuridica;
        private readonly bool _estaEmFaseDeComercializacao;
        /// <summary>
        /// Display names of the fields found empty. IsSatisfiedBy appends to it and ErrorMessage
        /// reads it.
        /// </summary>
        private readonly List<string> _camposInvalidos = new List<string>();

        public CedulaDoProdutorRuralDeveSerValida(Proposta proposta)
        {
            _proposta = proposta;
            _cpr = proposta.CedulaDoProdutorRural;
            // Both flags are read once, here. Without a note both are false, and IsSatisfiedBy
            // returns before any check uses them.
            _ehJuridica = _cpr?.EhJuridica() ?? false;
            _estaEmFaseDeComercializacao = _cpr?.EstaEmFaseDeComercializacao() ?? false;
        }

        public bool IsSatisfiedBy()
        {
            // Loan types that do not use a CPR pass without any field check, and so does a
            // proposal that has no note.
            if (!_proposta.TipoDeEmprestimo.CedulaDeProdutorRural)
            {
                return true;
            }
            else if (_cpr == null)
            {
                return true;
            }
            else if (_cpr.TipoDeCultura == null)
            {
                // Without a culture type, the per-culture flags used by ValidarCampo can't be
                // read, so the check stops here with this single name listed.
                _camposInvalidos.Add("Tipo de cultura");
                return false;
            }

            // Unit suffix for the commercialization labels. For example, a unit named "kg" turns
            // the first label into "Quantidade [ kg ] do termo de depósito". It is empty when the
            // culture has no unit.
            var unidade = _cpr.TipoDeCultura.UnidadeDeMedida != null ? $" [ {_cpr.TipoDeCultura.UnidadeDeMedida.Nome} ]" : "";

            // Each call requires the value only when the culture type's flag selected by the
            // lambda is true.
            ValidarCampo("Área total", t => t.AreaTotal, _cpr.AreaTotal);
            ValidarCampo("Produtividade esperada (ha)", t => t.ProdutividadeEsperadaPorHectare, _cpr.ProdutividadeEsperadaPorHectare);
            ValidarCampo("Safras / Prazo (anos)", t => t.Safras, _cpr.Safras);

            ValidarCampo("TipoDeAnimal", t => t.TipoDeAnimal, _cpr.IdTipoDeAnimal);
            ValidarCampo("Tipo de ovo", t => t.TipoDeOvo, _cpr.TipoDeOvo);
            ValidarCampo("Quantidade total (animais/cabeças)", t => t.QuantidadeTotalDeAnimais, _cpr.QuantidadeTotalDeAnimais);
            ValidarCampo("Quantidade (animais/cabeças)", t => t.QuantidadeDeAnimais, _cpr.QuantidadeDeAnimais);
            ValidarCampo("Produtividade total esperada por animal", t => t.ProdutividadeEsperadaPorAnimal, _cpr.ProdutividadeEsperadaPorAnimal);

            ValidarCampo("Produção total", t => t.ProducaoTotal, _cpr.ProducaoTotal);
            ValidarCampo("Preço unitário esperado", t => t.PrecoUnitarioEsperado, _cpr.PrecoUnitarioEsperado);
            ValidarCampo("Quantidade de produto da CPR", t => t.QuantidadeDeProdutoDaCpr, _cpr.QuantidadeDeProdutoDaCpr);
            ValidarCampo("Fase de produção", t => t.FaseDeProducao, _cpr.FaseDeProducao);
            ValidarCampo("Regime de criação", t => t.RegimeDeCriacao, _cpr.RegimeDeCriacao);
            // Planting and harvest dates come from the proposal rather than the note, and each
            // start/end pair is gated by the same culture flag.
            ValidarCampo("Data inicial de plantio", t => t.DataDePlantio, _proposta.DataInicialDePlantio);
            ValidarCampo("Data final de plantio", t => t.DataDePlantio, _proposta.DataFinalDePlantio);
            ValidarCampo("Data inicial de colheita", t => t.DataDeColheita, _proposta.DataInicialDeColheita);
            ValidarCampo("Data final de colheita", t => t.DataDeColheita, _proposta.DataFinalDeColheita);
            ValidarCampo("Períodos (anos)", t => t.Periodos, _cpr.Periodos);

            // These fields are checked only for legal-entity notes, whatever the culture type
            // says.
            ValidarCampoParaJuridica("Quantidade", _cpr.QuantidadeParaJuridica);
            ValidarCampoParaJuridica("Anos / Exercícios", _cpr.AnosExercicioParaJuridica);
            ValidarCampoParaJuridica("Preço unitário", _cpr.PrecoUnitarioParaJuridica);

            // These fields are checked only in the commercialization phase, and their labels carry
            // the unit suffix built above.
            ValidarCampoDeComercializacao($"Quantidade{unidade} do termo de depósito", _cpr.QuantidadeDoTermoDeDepositoDaComercializacao);
            ValidarCampoDeComercializacao($"Preço unitário{unidade}", _cpr.PrecoUnitarioDaComercializacao);

            // Passes only when no field name was recorded.
            return !_camposInvalidos.Any();
        }

        public string ErrorMessage()
        {
            // For example, if "Área total" and "Safras / Prazo (anos)" are missing, the header is
            // followed by "\n *Área total\n *Safras / Prazo (anos)".
            return $"É obrigatório o preenchimento dos campos da CPR:" +
                $"\n *{string.Join("\n *", _camposInvalidos)}";
        }

        /// <summary>
        /// Only null counts as missing, so a zero number passes.
        /// </summary>
        private void ValidarCampo(string nome, object dado)
        {
            if (dado == null)
            {
                _camposInvalidos.Add(nome);
            }
        }

        private void ValidarCampo(string nome, Func<ICamposCustomizaveisDaCedulaDoProdutorRural, bool> campo, object dado)
        {
            // Legal-entity notes and notes in commercialization skip every culture-driven check,
            // even when the culture flag is true.
            if (!_ehJuridica && !_estaEmFaseDeComercializacao && campo(_cpr.TipoDeCultura))
            {
                ValidarCampo(nome, dado);
            }
        }

        private void ValidarCampoParaJuridica(string nome, object dado)
        {
            if (_ehJuridica)
            {
                ValidarCampo(nome, dado);
            }
        }

        private void ValidarCampoDeComercializacao(string nome, object dado)
        {
            if (_estaEmFaseDeComercializacao)
            {
                ValidarCampo(nome, dado);
            }
        }
    }
}
