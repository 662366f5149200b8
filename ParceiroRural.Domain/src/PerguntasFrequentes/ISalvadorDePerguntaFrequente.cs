/*
 * Contract for saving one frequently asked question.
 */
namespace ParceiroRural.Domain.PerguntasFrequentes;

public interface ISalvadorDePerguntaFrequente
{
	void Salvar(PerguntaFrequente perguntaFrequente);
}
