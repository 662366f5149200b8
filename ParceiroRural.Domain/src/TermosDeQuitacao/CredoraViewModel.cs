/*
 * Carries a cooperative's name, tax number and address fields as strings, plus a flag that says
 * whether a due date is visible.
 */
namespace ParceiroRural.Domain.TermosDeQuitacao
{
    internal sealed class CredoraViewModel
    {
        public string DenominacaoSocialCooperativa { get; set; }
        public string CnpjCooperativa { get; set; }
        public string EnderecoCooperativa { get; set; }
        public string BairroCooperativa { get; set; }
        public string CidadeCooperativa { get; set; }
        public string CepCooperativa { get; set; }
        public bool DataVencimentoVisivel { get; set; }
    }
}
