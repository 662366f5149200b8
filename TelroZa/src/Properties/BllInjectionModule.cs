/*
 * Registers business-layer services in a SimpleInjector container: attachment handlers, the answer
 * saver, and the payment-capacity factory and its two verifiers.
 */
using SimpleInjector;
using DraleVel.Domain.Anexos;
using TelroZa.Anexos;
using TelroZa.Domain.Anexos;
using TelroZa.Domain.Campos;
using TelroZa.Domain.CapacidadesDePagameto;

namespace TelroZa.Properties
{
    public static class BllInjectionModule
    {
        private static Container _container;
        public static void Load(Container container)
        {
            // The private register methods read this static field, so Load must set it before
            // calling them.
            _container = container;
			Anexos();
			Campos();
            CapacidadesDePagamento();
        }
		private static void Anexos()
		{
            // Open generic mapping: each closed IGerenciadorDeVinculoDeAnexos<T> resolves to
            // GerenciadorDeVinculoDeAnexos<T>.
            _container.Register(typeof(IGerenciadorDeVinculoDeAnexos<>), typeof(GerenciadorDeVinculoDeAnexos<>));
			_container.Register<SalvadorDeRegularizacaoDeAnexos>();
		}
		private static void Campos()
		{
			_container.Register<SalvadorDeRespostas>();
		}
		private static void CapacidadesDePagamento()
		{
			_container.Register<FabricaDeVerificadorDeCapacidadeDePagamento>();
			// These are the two verifier types the factory resolves by type.
			_container.Register<VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento>();
			_container.Register<VerificadorDeCapacidadeDePagamentoParaOutrosRecursos>();
		}
	}
}
