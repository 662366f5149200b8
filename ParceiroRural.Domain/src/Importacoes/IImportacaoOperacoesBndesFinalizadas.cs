/*
 * Imports finished Bndes operations from a stream and, unlike most importers in this folder,
 * returns a List<string>.
 */
using System.Collections.Generic;
using System.IO;

namespace ParceiroRural.Domain.Importacoes
{
    public interface IImportacaoOperacoesBndesFinalizadas
    {
        List<string> Importar(Stream stream);
    }
}
