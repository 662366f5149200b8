/*
 * Collects every missing mandatory item of a proposal's Sureg analysis into one message instead of
 * stopping at the first gap. The constructor captures the proposal, its Sureg analysis and its
 * data. IsSatisfiedBy runs the checks in a fixed order, each appending lines to a shared list, and
 * passes only if the list stays empty. AdicionarGrupoDeErros wraps related lines under a bold
 * heading, and ErrorMessage formats the list as HTML.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveTerCamposObrigatoriosPreenchidos : ISpecification
	{
		private readonly Proposta _proposta;
		private readonly AnaliseSureg _analise;
		private readonly DadosDaProposta _dados;
		private readonly IParceiroRuralContext _context;

		/// <summary>
		/// This list is not cleared between calls. A second IsSatisfiedBy call on the same instance
		/// appends the same messages again and so still fails.
		/// </summary>
		private readonly List<string> _mensagens = new List<string>();

		public AnaliseSuregDeveTerCamposObrigatoriosPreenchidos(Proposta proposta, IParceiroRuralContext context)
		{
			_proposta = proposta;
			// The analysis is read once here, and the checks dereference _analise without a null
			// test. The proposal must therefore already have a Sureg analysis.
			_analise = proposta.AnaliseSureg;
			_dados = proposta.DadosDaProposta;
			_context = context;
		}

		public bool IsSatisfiedBy()
		{
			ValidarIndexadorDeJuros();
			ValidarFinalidade();
			ValidarRecomendacoesDeInsumo();
			ValidarObjetoFinanciado();
			ValidarEmpreendimento();
			ValidarProdutividadeEsperadaAgricola();
			ValidarProdutividadeEsperadaPecuaria();
			ValidarBemPassivel();
			ValidarParcelasDeLiberacao();
			ValidarPrazo();
			ValidarDescricaoDoPenhor();

			return !_mensagens.Any();
		}

		public string ErrorMessage()
		{
			// Runs of two or more newlines collapse to exactly two, outer newlines are trimmed,
			// and each remaining newline becomes a line break. For example, entries A, a heading
			// entry \nH, e1, \n and B join to A\n\nH\ne1\n\n\nB. That collapses to
			// A\n\nH\ne1\n\nB, and each \n then turns into a break.
			return Regex.Replace(string.Join("\n", _mensagens), @"\n\n+", "\n\n").Trim().Replace("\n", "<br/>");
		}

		private void ValidarIndexadorDeJuros()
		{
			if (_proposta.IdIndexadorDeJuros == null)
				_mensagens.Add("É necessário informar o Indexador de juros");
		}

		private void ValidarFinalidade()
		{
			var idTipoEmprestimo = _proposta.IdTipoEmprestimo;
			// Finalidade is required only when the loan type has at least one finalidade
			// registered in the context. Otherwise a null value passes.
			var possuiFinalidades = _context.Finalidades.Any(f => f.IdTipoEmprestimo == idTipoEmprestimo);

			if (possuiFinalidades)
				if (_proposta.IdFinalidade == null)
					_mensagens.Add("É necessário informar a Finalidade");
		}

		private void ValidarRecomendacoesDeInsumo()
		{
			// An explicit true hides this section and skips it. A null value falls through, but
			// the soil AD rule below still runs only on an explicit false.
			if (_analise.RecomendacaoDeInsumoOcultado is true)
				return;

			var erros = new List<string>();

			// The culture comes from the proposal's TipoDeCultura, or else from its subculture's
			// culture. A null anywhere in that chain makes the comparison false and skips the
			// rule.
			if (_analise.RecomendacaoDeInsumoOcultado == false && (_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura?.TipoDeCultura)?.SolicitarTipoDeAdDoSolo == true)
				if (_proposta.IdTipoDeAdDoSolo == null)
					erros.Add("É necessário informar o Tipo de AD do solo");

			AdicionarGrupoDeErros("Recomendações de insumo", erros);
		}

		private void ValidarObjetoFinanciado()
		{
			if (string.IsNullOrWhiteSpace(_analise.ObjetoFinanciado))
				_mensagens.Add("É necessário informar o Objeto financiado");
		}

		private void ValidarEmpreendimento()
		{
			var erros = new List<string>();

			if (_analise.IdEmpreendimento == null)
				erros.Add("É necessário informar o Empreendimento");

			// Regime de criação is demanded only for bovine cultures whose proposal has at least
			// one AnalisesTecnicaMatriculas entry.
			if ((_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura?.TipoDeCultura)?.AtividadeBovina == true && _proposta.AnalisesTecnicaMatriculas.Any())
				if (_dados.IdRegimeDeCriacao == null)
					erros.Add("É necessário informar o Regime de criação");

			AdicionarGrupoDeErros("Empreendimento", erros);
		}

		private void ValidarProdutividadeEsperadaAgricola()
		{
			// Skipped for non-agricultural or unresolved cultures, and for loan types presented as
			// Investimento.
			if ((_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura?.TipoDeCultura)?.Agricola != true
				|| _proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao == TipoDeRecurso.Investimento)
				return;

			var erros = new List<string>();

			if (_analise.ProdutividadeEsperada == null) erros.Add("É necessário informar a Produtividade por hectare");
			if (_analise.ValorPorTonelada == null) erros.Add("É necessário informar o Valor por tonelada");

			AdicionarGrupoDeErros("Produtividade esperada", erros);
		}

		private void ValidarProdutividadeEsperadaPecuaria()
		{
			if (_analise.ProdutividadeEsperadaOcultado == true)
				return;

			if ((_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura?.TipoDeCultura)?.Pecuaria != true)
				return;

			var erros = new List<string>();

			if (_analise.ProdutividadeEsperada == null) erros.Add("É necessário informar a Produtividade esperada");
			if (_analise.PrecoEsperadoDeVenda == null) erros.Add("É necessário informar o Preço esperado de venda");
			if (_analise.ReceitaBrutaEsperada == null) erros.Add("É necessário informar a Receita bruta esperada");

			AdicionarGrupoDeErros("Produtividade esperada", erros);
		}

		private void ValidarBemPassivel()
		{
			// Policy details are required only for an insurable asset without Proagro. A null
			// TemSeguroProagro counts as no Proagro here. These messages go straight into the list
			// without a group heading.
			if (_analise.BemPassivelDeSeguro != PassivelDeSeguro.Sim || _analise.TemSeguroProagro == true)
				return;

			if (_analise.DataDaApolice == null) _mensagens.Add("É necessário informar a Data da apólice");
			if (string.IsNullOrWhiteSpace(_analise.NumeroDaApolice)) _mensagens.Add("É necessário informar o Número da apólice");
			if (_analise.IdTipoDeSeguro == null) _mensagens.Add("É necessário informar o Tipo de seguro");
			if (string.IsNullOrWhiteSpace(_analise.QualSeguradora)) _mensagens.Add("É necessário informar Qual seguradora");

			// The premium value is needed only when FoiSeguradoNoBelterel is true.
			if (_analise.FoiSeguradoNoBelterel == true)
				if (_analise.ValorDoSeguro == null) _mensagens.Add("É necessário informar Valor do prêmio de seguro");
		}

		private void ValidarParcelasDeLiberacao()
		{
			// Release parcels are checked only for Custeio loans, and only when at least one
			// parcel exists.
			if (_proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao != TipoDeRecurso.Custeio)
				return;

			if (!_analise.Parcelas.Any())
				return;

			var erros = new List<string>();

			// Requires an exact match. For example, parcels of 400 and 500 against a Valor of 1000
			// add the message.
			if (_analise.Parcelas.Sum(p => p.Valor) != _proposta.Valor)
				_mensagens.Add($"A soma das parcelas deve ser igual ao Valor financiado");

			AdicionarGrupoDeErros("Parcelas de liberação", erros);
		}

		private void ValidarPrazo()
		{
			var erros = new List<string>();

			if (_proposta.TipoDeEmprestimo.CedulaDeProdutorRural)
				if (_analise.PrimeiraParcelaDeVencimento == null) erros.Add("É necessário informar a Primeira parcela de vencimento");

			AdicionarGrupoDeErros("Prazo", erros);
		}

		private void ValidarDescricaoDoPenhor()
		{
			if (string.IsNullOrWhiteSpace(_analise.DescricaoDoPenhor))
				_mensagens.Add("É necessário informar a Descrição do penhor");
		}

		/// <summary>
		/// Adds nothing for an empty list. Otherwise the heading gets a leading newline and the
		/// group ends with a newline entry, which ErrorMessage turns into blank-line spacing.
		/// </summary>
		private void AdicionarGrupoDeErros(string grupo, List<string> erros)
		{
			if (erros.Any())
			{
				_mensagens.Add("\n<strong>" + grupo + "</strong>");
				_mensagens.AddRange(erros);
				_mensagens.Add("\n");
			}
		}
	}
}
