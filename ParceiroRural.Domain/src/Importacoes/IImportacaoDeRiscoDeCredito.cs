/*
 * Imports credit risk data from a stream, returning nothing to the caller.
 */
using System.IO;

namespace ParceiroRural.Domain.Importacoes
{
    public interface IImportacaoDeRiscoDeCredito
    {
        void Importar(Stream stream);
    }
}
