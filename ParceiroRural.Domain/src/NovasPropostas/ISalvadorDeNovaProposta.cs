/*
 * Contract for saving each section of a new proposal, with one overload per nested
 * NovaPropostaRequest type, chosen at compile time. Only creation yields a value, an int. The
 * overloads that take a session user are asynchronous and the others are synchronous.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas;

public interface ISalvadorDeNovaProposta
{
	Task<int> SalvarAsync(NovaPropostaRequest.Criacao request, UsuarioSessao usuarioDaSessao);
	void Salvar(NovaPropostaRequest.DadosDaProposta request);
	Task SalvarAsync(NovaPropostaRequest.DadosAdicionaisDoAssociado request, UsuarioSessao usuarioDaSessao);
	void Salvar(NovaPropostaRequest.DadosDeLimite request);
	Task SalvarAsync(NovaPropostaRequest.DadosDoSeguro request, UsuarioSessao sessaoUsuario);
	void Salvar(NovaPropostaRequest.DadosDaCondicaoDaOperacao request);
	void Salvar(NovaPropostaRequest.DadosDoParecer request);
}
