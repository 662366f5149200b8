using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Helpers
{
    public static class AssociadoDocumentoHelper
    {
        /// <summary>
        /// True when the associate's document is a valid CPF or CNPJ.
        /// </summary>
        public static bool DocumentoEhValido(this Associado associado) => associado.Documento.IsCpf() || associado.Documento.IsCnpj();
    }
}
