/*
 * Supplies fixed creditor identity data for the bank variant of the discharge term;
 * DeclaracaoDeTermoDeQuitacao reads it into the creditor table, the city line and the signature.
 */
namespace TelroZa.Relatorios.Componentes.RelatorioTermoQuitacao
{
    public sealed class TemplateBancoTermoQuitacao : ITemplateTermoQuitacao
    {
        public string DenominacaoSocialCooperativa => "Banco Cooperativo Belterel S.A";
        public string CnpjCooperativa => "00.000.000/0001-00";
        public string EnderecoCooperativa => "Av. Exemplo, 1000";
        public string BairroCooperativa => "Centro";
        public string CidadeCooperativa => "Cidade Exemplo - RS";
        public string CepCooperativa => "00.000-000";
        /// <summary>
        /// False makes the celebration-date cell span both columns and leaves the due-date cell out
        /// of the debt table.
        /// </summary>
        public bool DataVencimentoVisivel => false;
    }
}
