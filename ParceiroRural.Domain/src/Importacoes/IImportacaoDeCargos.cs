/*
 * Imports job positions from a stream, with no result returned to the caller.
 */
using System.IO;

namespace ParceiroRural.Domain.Importacoes
{
    public interface IImportacaoDeCargos
    {
        void Importar(Stream stream);
    }
}
