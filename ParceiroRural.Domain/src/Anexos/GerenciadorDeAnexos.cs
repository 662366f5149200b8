/*
 * Moves attachment files to and from cloud blob storage over HTTP, addressing each file by a URL
 * built from Azure.UrlBase(), the file name and Azure.Crendenciais(). Upload, Delete and GetBytes
 * share one static HttpClient and each set the process-wide TLS protocol before sending. Upload
 * logs failures instead of raising them, Delete turns a send failure into a generic exception, and
 * GetBytes answers an empty array for a non-success status.
 */
#nullable enable
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static ParceiroRural.Domain.Helpers.App;
using Serilog;

namespace ParceiroRural.Domain.Anexos;

public sealed class GerenciadorDeAnexos : IGerenciadorDeAnexos
{
    /// <summary>
    /// One client serves every call so connections are reused; hitting its 30-minute timeout
    /// surfaces as a TaskCanceledException.
    /// </summary>
    private static readonly HttpClient Client = new() { Timeout = TimeSpan.FromMinutes(30) };

    public async Task Upload(byte[] bytes, string? nomeDoArquivo, string? contentType)
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

        // A blank name sends nothing and the method returns normally.
        if (string.IsNullOrWhiteSpace(nomeDoArquivo)) return;

        Log.Debug("UPLOAD: Nome do arquivo: {NomeDoArquivo}, com {bytes}", nomeDoArquivo, bytes.Length);

        var url = GetUrl(nomeDoArquivo);

        try
        {
            var content = new MultipartFormDataContent();

            var byteContent = new ByteArrayContent(bytes);

            // A null or malformed contentType throws here and ends in the general catch below, so
            // it is only logged.
            byteContent.Headers.ContentType = MediaTypeHeaderValue.Parse(contentType);

            content.Add(byteContent, "nome", nomeDoArquivo);

            // Azure Blob Storage requires this header on a Put Blob request to know which kind of
            // blob to create.
            byteContent.Headers.Add("x-ms-blob-type", "BlockBlob");

            var response = await Client.PutAsync(url, byteContent);

            // The exception thrown here is caught below, so callers of Upload never see a failed
            // upload.
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception("Não foi possível efetuar upload do aquivo");
            }
        }
        catch (TaskCanceledException ex)
        {
            Log.Error(ex, "Erro ao fazer upload do anexo {NomeDoArquivo}", nomeDoArquivo);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Erro ao fazer upload");
        }
    }

    public async Task Delete(string? nomeDoArquivo)
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

        var url = GetUrl(nomeDoArquivo);
        try
        {
            var response = await Client.DeleteAsync(url);

            // A non-success status raises nothing here; only an exception from sending is replaced
            // by the generic one.
            _ = response.IsSuccessStatusCode;
        }

        catch (Exception)
        {
            throw new Exception("Não foi possível conectar no servidor da nuvem para excluir o arquivo");
        }
    }

    private static string GetUrl(string? nomeDoArquivo) => Azure.UrlBase() + nomeDoArquivo + Azure.Crendenciais();

    public async Task<byte[]> GetBytes(string nomeDoArquivo)
    {
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

        var blobUri = new Uri(GetUrl(nomeDoArquivo));
        var response = await Client.GetAsync(blobUri);

        if (response.IsSuccessStatusCode)
        {
            return await response.Content.ReadAsByteArrayAsync();
        }

        // Any non-success status, a missing blob included, yields an empty array rather than an
        // error.
        return [];
    }
}
