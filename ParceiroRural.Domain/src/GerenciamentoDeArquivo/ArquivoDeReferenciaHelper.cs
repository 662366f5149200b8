/*
 * Stores and loads attachment files for IArquivoDeReferencia objects in two places: a server
 * folder under the DiretorioBase app setting and a cloud store reached through
 * GerenciadorDeAnexos. Files are named by the reference Id plus the extension of Nome, inside the
 * reference's Pasta, and the cloud key is Prefixo plus that file name. UploadAsync writes both
 * copies, while CarregarAsync fills Binario from the folder first and falls back to the cloud
 * store. The collection overloads run the single versions concurrently through Task.WhenAll.
 */
using ParceiroRural.Domain.Anexos;
using Serilog;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.GerenciamentoDeArquivo
{
    public static class ArquivoDeReferenciaHelper
    {
        public static async Task UploadAsync(this IArquivoDeReferencia referencia)
        {
            try
            {
                // CreateDirectory creates missing folders and does nothing if the folder exists;
                // if the local write fails, the cloud upload is never attempted.
                Directory.CreateDirectory(referencia.DirectoryPath());
                File.WriteAllBytes(referencia.FilePath(), referencia.Binario);

                var gerenciadorDeAnexos = new GerenciadorDeAnexos();

                await gerenciadorDeAnexos.Upload
                (
                  referencia.Binario,
                  referencia.Prefixo + referencia.FileName(),
                  referencia.ContentType
                );
            }
            catch (Exception e)
            {
                // A failure in either copy is logged with its exception and surfaced as a new
                // generic Exception carrying a fixed message.
                Log.Error(e, "Não salvou em nuvem");
                throw new Exception("Não foi possível salvar anexo o serviço da nuvem e pasta do servidor estão inacessíveis, verifique se o arquivo não está corrompido");
            }
        }

        public static async Task UploadAsync(this IEnumerable<IArquivoDeReferencia> referencias)
        {
            // Null references are skipped; the uploads run concurrently and the returned task
            // faults if any of them throws.
            await Task.WhenAll(referencias.Where(q => q != null).Select(q => q.UploadAsync()));
        }

        public static void Excluir(this IArquivoDeReferencia referencia)
        {

        }

        public static void Excluir(this IEnumerable<IArquivoDeReferencia> referencias)
        {
            foreach (var referencia in referencias)
                referencia.Excluir();
        }

        public static async Task CarregarAsync(this IArquivoDeReferencia referencia)
        {
            // A null reference or one with Id 0 returns without loading anything.
            if (referencia == null)
                return;

            if (referencia.Id == 0)
                return;

            Log.Logger.Information("Tentando recuperar o arquivo: {IdReferencia}", referencia.Id);

            // The server folder (DiretorioBase) holds what UploadAsync wrote there.
            if (File.Exists(referencia.FilePath()))
            {
                referencia.Binario = File.ReadAllBytes(referencia.FilePath());
                return;
            }

            Log.Logger.Information("Carregando bytes do Azure");

            var gerenciadorDeAnexos = new GerenciadorDeAnexos();

            // The cloud lookup first uses the name with extension, e.g. Prefixo + "42.pdf"; if
            // that yields no bytes, the key without extension, Prefixo + "42", is tried.
            referencia.Binario = await gerenciadorDeAnexos.GetBytes(referencia.Prefixo + referencia.FileName());

            if (!referencia.Binario.Any())
            {
                Log.Logger.Information("Não achou o arquivo no Azure, verificando se existe o arquivo sem a extensão");

                referencia.Binario = await gerenciadorDeAnexos.GetBytes(referencia.Prefixo + referencia.Id);
            }
        }

        public static async Task CarregarAsync(this IEnumerable<IArquivoDeReferencia> referencias)
        {
            // Unlike the upload overload, nulls are not filtered here; the single CarregarAsync
            // returns early for them.
            await Task.WhenAll(referencias.Select(q => q.CarregarAsync()));
        }

        public static string FileName(this IArquivoDeReferencia referencia, bool incluirExtensao = true)
        {
            // Example: Id 42 and Nome "nota.pdf" give "42.pdf", or "42" without the extension; a
            // Nome with no extension gives "42" either way.
            if (!incluirExtensao)
                return referencia.Id.ToString();

            return $"{referencia.Id}{Path.GetExtension(referencia.Nome)}";
        }

        public static string FilePath(this IArquivoDeReferencia referencia, bool incluirExtensao = true)
        {
            return Path.Combine(referencia.DirectoryPath(), referencia.FileName(incluirExtensao));
        }

        private static string DirectoryPath(this IArquivoDeReferencia referencia)
        {
            return Path.Combine(ConfigurationManager.AppSettings["DiretorioBase"], referencia.Pasta);
        }
    }
}
