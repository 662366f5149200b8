/*
 * Reads the whole stream into a list of lines, closes the reader and only then hands the list to
 * the subclass's LerLinhas.
 */
using System.Collections.Generic;
using System.IO;

namespace ParceiroRural.Domain.Importacoes
{
  public abstract class ImportadorBase
  {
    protected abstract void LerLinhas(IEnumerable<string> linhas);

    public void Importar(Stream stream)
    {
      var lista = new List<string>();

      using (var sr = new StreamReader(stream))
      {
        while (sr.ReadLine() is {} linha)
        {
          lista.Add(linha);
        }
      }

      LerLinhas(lista);
    }
  }
}
