/*
 * Supplies the cooperative's details to the payoff-term report: the company name comes from
 * configuration, the other address fields are fixed strings, and the due date is shown.
 */
using System.Web;
using TelroZa.BLL;

namespace TelroZa.Relatorios.Componentes.RelatorioTermoQuitacao
{
    sealed class TemplateNormalTermoQuitacao : ITemplateTermoQuitacao
    {
        public TemplateNormalTermoQuitacao()
        {
			// Read once per instance, so a configuration change is only seen by instances created
			// afterwards.
			DenominacaoSocialCooperativa = ConfiguracaoBLL.DenominacaoSocialDoTermoDeQuitacao();
		}

		public string DenominacaoSocialCooperativa { get; private set; }
		public string CnpjCooperativa { get { return "00.000.000/0001-00"; } }
		public string EnderecoCooperativa { get { return "Rua Exemplo, 100"; } }
		public string BairroCooperativa { get { return "Bairro Exemplo"; } }
		public string CidadeCooperativa { get { return "Cidade Exemplo - UF"; } }
		public string CepCooperativa { get { return "00000-000"; } }
		public bool DataVencimentoVisivel { get { return true; } }		
	}
}
