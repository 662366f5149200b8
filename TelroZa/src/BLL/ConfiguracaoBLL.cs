/*
 * Reads typed settings from the Configuracao table, keyed by text. Each public accessor passes its
 * own method name as the key and a default value to Recuperar. The first time a key is read and no
 * row exists, Recuperar inserts a row holding that default, so values later stored for that key
 * are returned instead. Every read opens a new data context from BancoDados and queries the table,
 * and the stored text is converted to the type the accessor asks for.
 */
using System;
using System.Linq;
using System.Reflection;
using TelroZa.Context;
using PrivatraUtil3;
using PrivatraUtil3.Linq;

namespace TelroZa.BLL
{
	public static class ConfiguracaoBLL
	{
		/// <summary>
		/// A marker attribute with no members, placed on each settings accessor below.
		/// </summary>
		private class MetodoDeConfiguracaoAttribute : Attribute { }

		/// <summary>
		/// Finds the row for the key through Selecionar. If there is none, it saves a new row with
		/// the default before converting, so the default is stored once and a stored value takes
		/// its place from then on. For example, a first call with "150" and no row inserts "150"
		/// and returns 150, and a later call returns whatever Valor then holds.
		/// </summary>
		private static T Recuperar<T>(string chave, string valor)
		{
			ParceiroRuralDataContext db = BancoDados.GetDataContext();

			Configuracao config = Selecionar(chave, db);

			if (config == null)
			{
				config = new Configuracao { Chave = chave, Valor = valor };
				config.Save(db);
			}

			// bool goes through ObjectHelper.ToBoolean instead of Convert.ChangeType. The cast to
			// object and then to T is what lets the generic method return the converted bool.
			if (typeof(T) == typeof(bool))
				return (T)(object)ObjectHelper.ToBoolean(config.Valor);

			// Stored text that cannot be parsed as T, such as a non-numeric value for an int
			// setting, makes Convert.ChangeType throw.
			return (T)Convert.ChangeType(config.Valor, typeof(T));
		}

		/// <summary>
		/// Returns the first row whose Chave equals the key, or null when there is none. It takes
		/// the caller's context so that Recuperar can save a missing row through the same context.
		/// </summary>
		public static Configuracao Selecionar(string chave, ParceiroRuralDataContext db)
		{
			return db.Configuracaos.FirstOrDefault(c => c.Chave == chave);
		}

		/// <summary>
		/// The key is the method name read at run time, here "GrauMinimoDeJustificativaDaGarantia".
		/// Renaming any accessor changes its key, so its stored row is no longer found and a new
		/// row is created with the default.
		/// </summary>
		[MetodoDeConfiguracao]
		public static int GrauMinimoDeJustificativaDaGarantia()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "2");
		}

		[MetodoDeConfiguracao]
		public static string CorpoSolicitacaoFinanciamento()
		{
			return Recuperar<string>(MethodBase.GetCurrentMethod().Name, @"Pelo presente instrumento, SOLICITO o financiamento de custeio na modalidade e no valor acima declinado, do qual tenho ciência que estará condicionada ao preenchimento de todos os requisitos contratuais, normas e limites pré-estabelecidos.
Desde logo AUTORIZO a Entidade Financeira Alfa (CNPJ nº 00.000.000/0001-00), a aplicar o valor solicitado / liberado à taxa de 50% do CDI, em minha conta-corrente desde a data da sua liberação, até a data da efetiva formalização (assinatura), registro da cédula em cartório, bem como, da apresentação de todos os documentos necessários para a liberação, junto a este instituição financeira.

Caso não ocorram as condicionantes acima discriminadas dentro do prazo estabelecido, (30) dias a contar da data do recebimento da cédula para registro, fica autorizada a liquidação antecipada do financiamento, através do recurso aplicado.

Autorizo também o débito em minha conta-corrente proveniente das despesas de cartório para a baixa do gravame da hipoteca, após a liquidação do contrato, firmo o presente.
");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDiasValidadeMatricula()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "150");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDiasPropostaReprovada()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "10");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDiasPropostaCancelada()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "10");
		}

		[MetodoDeConfiguracao]
		public static string DenominacaoSocialDoTermoDeQuitacao()
		{
			return Recuperar<string>(
				MethodBase.GetCurrentMethod().Name,
				"Entidade Financeira Beta.");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDiasTermoDeQuitacao()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "180");
		}

		[MetodoDeConfiguracao]
		public static string InstrucoesParaOTecnicoReferenteSolicitacaoProagro()
		{
			return Recuperar<string>(MethodBase.GetCurrentMethod().Name, @"Para editar essa instrução vá na tela de configurações e edite o item 'Instruções para o técnico referente Solicitação Proagro'");
		}

		[MetodoDeConfiguracao]
		public static string InstrucoesParaOColaboradorImprimirPdfCompostoSolicitacaoProagro()
		{
			return Recuperar<string>(MethodBase.GetCurrentMethod().Name, @"Para editar essa instrução vá na tela de configurações e edite o item 'Instruções para o colaborador imprimir PDF composto do Proagro'");
		}

		[MetodoDeConfiguracao]
		public static string InstrucoesParaAnaliseTecnica()
		{
			return Recuperar<string>(MethodBase.GetCurrentMethod().Name, @"Prezados Senhores,

O Ministério da Agricultura, Pecuária e Abastecimento (MAPA) que trata da negociação coletiva do seguro rural, criou um projeto que consiste na concessão de subvenção para listas de produtores cadastradas junto ao MAPA por entidades sem fins lucrativos e que tenham objeto social relacionado à atividade agrícola, tais como associações de produtores, cooperativas de produção e cooperativas de crédito, dentre outras.

A negociação em bloco pode ser interessante também para as seguradoras, na medida em que possibilita a redução de custos de transação. Ademais, no médio prazo, torna-se possível a constituição de bases de dados robustas com registros históricos das produtividades obtidas para cada produtor. Por tanto, solicitamos que seja informado a produtividade obtida nos últimos 5 anos.
");
		}

		[MetodoDeConfiguracao]
		public static string InstrucoesParaSureg()
		{
			return Recuperar<string>(MethodBase.GetCurrentMethod().Name, @"");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDeDiasParaAlertarSobreVencimentoDosAnexos()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "10");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDiasBemPassivelDeSeguro()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "180");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDiasPropostaComSeguroContratado()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "180");
		}

		[MetodoDeConfiguracao]
		public static int QuantidadeDiasPropostaComoInativa()
		{
			return Recuperar<int>(MethodBase.GetCurrentMethod().Name, "140");
		}
	}
}
