/*
 * Contract that saves additional information and attachments of a new proposal for the session
 * user. It returns a Task to await.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas;

public interface ISalvadorDeNovaPropostaDeInformacoesEAnexosAdicionais
{
	Task Salvar(NovaPropostaRequest.InformacoesEAnexosAdicionais request, UsuarioSessao usuarioDaSessao);
}
