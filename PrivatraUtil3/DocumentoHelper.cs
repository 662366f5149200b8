using PrivatraUtil3.Documentos;

namespace PrivatraUtil3
{
    public static class DocumentoHelper
    {
        /// <summary>
        /// Whether the document is a valid CPF (a person); any other document is taken as a CNPJ.
        /// </summary>
        public static bool IsCPF(this string documento) => Cpf.Validar(documento);
    }
}
