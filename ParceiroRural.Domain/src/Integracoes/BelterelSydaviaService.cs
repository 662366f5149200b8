using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Integracoes
{
    /// <summary>
    /// Client of the Belterel Sydavia API at App.BelterelSydavia.UrlBase(): each query first takes
    /// a client-credentials token (POST /token) and then GETs the resource by document. A failed
    /// call throws; the callers log it and go on.
    /// </summary>
    internal sealed class BelterelSydaviaService : IBelterelSydaviaService
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMinutes(1) };

        public Task<DadosDoAvalistaResponse> ConsultarAvalista(string documento)
            => Consultar<DadosDoAvalistaResponse>($"avalistas/{Uri.EscapeDataString(documento)}");

        public Task<DadosDoBacenResponse> ConsultarBacen(string documento)
            => Consultar<DadosDoBacenResponse>($"bacen/{Uri.EscapeDataString(documento)}");

        public Task<AssociadoDoGrupoEconomicoResponse[]> ConsultarGrupoEconomico(string documento)
            => Consultar<AssociadoDoGrupoEconomicoResponse[]>($"grupos-economicos/{Uri.EscapeDataString(documento)}");

        public Task<AssociadoResponse> ConsultarAtualizacaoDeCadastro(string documento)
            => Consultar<AssociadoResponse>($"associados/{Uri.EscapeDataString(documento)}/atualizacao-cadastro");

        private static async Task<T> Consultar<T>(string recurso)
        {
            var token = await Autenticar();
            using (var request = new HttpRequestMessage(HttpMethod.Get, $"{App.BelterelSydavia.UrlBase()}/{recurso}"))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token.AccessToken);
                using (var response = await Client.SendAsync(request))
                {
                    var corpo = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        throw new Exception($"Belterel Sydavia respondeu {(int)response.StatusCode} para {recurso}");
                    return JsonConvert.DeserializeObject<T>(corpo);
                }
            }
        }

        private static async Task<DadosAutenticadosResponse> Autenticar()
        {
            var campos = new Dictionary<string, string>
            {
                ["grant_type"] = "client_credentials",
                ["client_id"] = App.BelterelSydavia.ClientId(),
                ["client_secret"] = App.BelterelSydavia.ClientSecret()
            };
            using (var response = await Client.PostAsync($"{App.BelterelSydavia.UrlBase()}/token", new FormUrlEncodedContent(campos)))
            {
                if (!response.IsSuccessStatusCode)
                    throw new Exception($"Belterel Sydavia recusou a autenticação ({(int)response.StatusCode})");
                return JsonConvert.DeserializeObject<DadosAutenticadosResponse>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
