/*
 * Four asynchronous lookups, each keyed by a document string: avalista data, Bacen data, economic
 * group associates as an array, and cadastro update data as one AssociadoResponse.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Integracoes
{
    public interface IBelterelSydaviaService
    {
        Task<DadosDoAvalistaResponse> ConsultarAvalista(string documento);
        Task<DadosDoBacenResponse> ConsultarBacen(string documento);
        Task<AssociadoDoGrupoEconomicoResponse[]> ConsultarGrupoEconomico(string documento);
        Task<AssociadoResponse> ConsultarAtualizacaoDeCadastro(string documento);
    }
}
