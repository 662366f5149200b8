/*
 * Imports ready offers asynchronously from two streams, preAprovadoStream and custeioCasStream,
 * and completes with a list of strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Importacoes
{
    public interface IImportacaoDeOfertaPronta
    {
        Task<List<string>> Importar(Stream preAprovadoStream, Stream custeioCasStream);
    }
}
