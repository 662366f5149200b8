/*
 * Imports associates from a stream; the call returns nothing.
 */
using System.IO;

namespace ParceiroRural.Domain.Importacoes
{
    public interface IImportacaoDeAssociado
    {
        void Importar(Stream stream);
    }
}
