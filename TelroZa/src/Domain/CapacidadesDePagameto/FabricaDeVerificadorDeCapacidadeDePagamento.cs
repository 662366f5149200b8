/*
 * Chooses and initializes the verifier that fits the proposal's loan resource type, resolving it
 * from the injection container.
 */
using ParceiroRural.Domain;
using DraleVel.Enumeradores;
using TelroZa.BLL;
using TelroZa.Context;

namespace TelroZa.Domain.CapacidadesDePagameto
{
    public class FabricaDeVerificadorDeCapacidadeDePagamento
	{
		public VerificadorDeCapacidadeDePagamentoBase Criar(CapacidadeDePagamento capacidadeDePagamento)
		{
			VerificadorDeCapacidadeDePagamentoBase verificador = null;
			// A null CapacidadeDePagamento makes the whole chain null; that and any other
			// unmatched value leave verificador null.
			switch((TipoDeRecurso?)capacidadeDePagamento?.Proposta.TipoEmprestimo.TipoDeRecurso)
			{
				case TipoDeRecurso.Custeio:
				case TipoDeRecurso.Investimento:
					verificador = AppInjection.Resolve<VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento>();
					break;
				case TipoDeRecurso.Outros:
					verificador = AppInjection.Resolve<VerificadorDeCapacidadeDePagamentoParaOutrosRecursos>();
					break;
			}
			// Inicializar runs before the verifier is returned, so callers get it ready for use.
			verificador?.Inicializar(capacidadeDePagamento);
			return verificador;
		}
	}
}
