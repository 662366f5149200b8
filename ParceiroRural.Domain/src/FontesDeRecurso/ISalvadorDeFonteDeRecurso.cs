/*
 * Persists a FonteDeRecurso through a single save call that returns nothing.
 */
namespace ParceiroRural.Domain.FontesDeRecurso
{
	public interface ISalvadorDeFonteDeRecurso
	{
		void Salvar(FonteDeRecurso fonteDeRecurso);
	}
}
