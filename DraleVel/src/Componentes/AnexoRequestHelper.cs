using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TelroZa.Context;
using PrivatraUtil3;

namespace DraleVel.Componentes
{
    public static class AnexoRequestHelper
    {
        /// <summary>
        /// Attachments uploaded to regularize pending ones: each file field is named
        /// "{prefixo}{idAnexoNecessario}" or "{prefixo}{idAnexoNecessario}_{idAnexo}", where idAnexo
        /// is the attachment the new file replaces. Empty fields are skipped.
        /// </summary>
        public static List<Anexo> AnexosParaRegularizacaoDePendencia(HttpRequestBase request, int idAssociado, string prefixo)
        {
            var data = DateTime.Now;
            var anexos = new List<Anexo>();

            foreach (var campo in request.Files.AllKeys.Where(q => q.StartsWith(prefixo)).Distinct())
            {
                var arquivo = request.Files[campo];
                if (arquivo == null || arquivo.ContentLength <= 0)
                    continue;

                var ids = campo.Substring(prefixo.Length).Split('_');

                // Only the text after the last dot counts as the extension; the name keeps at most
                // 100 characters.
                var partes = arquivo.FileName.Split('.').ToList();
                var extensao = partes.Last().ToLower();
                partes.RemoveAt(partes.Count - 1);
                var nomeArquivo = string.Join(".", partes).Truncate(99 - extensao.Length) + "." + extensao;

                anexos.Add(new Anexo
                {
                    IdAnexoNecessario = ids[0].ToInt32(),
                    IdAnexo = ids.Length > 1 ? ids[1].To<int?>() : null,
                    IdAssociado = idAssociado,
                    Arquivo = new Arquivo { Binario = arquivo.ToByteArray() },
                    ContentType = arquivo.ContentType,
                    NomeArquivo = nomeArquivo,
                    DataCriacao = data
                });
            }

            return anexos;
        }
    }
}
