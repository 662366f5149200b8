/*
 * Internal read-only contract that supplies six cooperative identity and address strings plus one
 * boolean visibility flag, with no setters exposed.
 */
namespace TelroZa.Relatorios.Componentes.RelatorioTermoQuitacao
{
    internal interface ITemplateTermoQuitacao
    {
        string DenominacaoSocialCooperativa { get; }
        string CnpjCooperativa { get; }
        string EnderecoCooperativa { get; }
        string BairroCooperativa { get; }
        string CidadeCooperativa { get; }
        string CepCooperativa { get; }
        bool DataVencimentoVisivel { get; }
    }
}
