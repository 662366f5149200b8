/*
 * Contract that saves the payment capacity section of a new proposal synchronously.
 */
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas;

public interface ISalvadorDeNovaPropostaDeDadosDaCapacidadeDePagamento
{
	void Salvar(NovaPropostaRequest.DadosDaCapacidadeDePagamento request);
}
