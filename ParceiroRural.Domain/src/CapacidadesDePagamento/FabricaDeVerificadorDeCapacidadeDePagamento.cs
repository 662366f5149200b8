/*
 * Chooses the payment-capacity verifier for a capacity's proposal by its resource type and
 * initializes it with that capacity before returning it. One shared instance serves both Custeio
 * and Investimento, so each call to Criar re-initializes that same verifier.
 */
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    internal sealed class FabricaDeVerificadorDeCapacidadeDePagamento : IFabricaDeVerificadorDeCapacidadeDePagamento
    {
        private readonly IVerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento _custeioOuInvestimento;
        private readonly IVerificadorDeCapacidadeDePagamentoParaOutrosRecursos _outros;

        public FabricaDeVerificadorDeCapacidadeDePagamento(IVerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento custeioOuInvestimento, IVerificadorDeCapacidadeDePagamentoParaOutrosRecursos outros)
        {
            _custeioOuInvestimento = custeioOuInvestimento;
            _outros = outros;
        }

        public IVerificadorDeCapacidadeDePagamento Criar(CapacidadeDePagamento capacidadeDePagamento)
        {
            IVerificadorDeCapacidadeDePagamento verificador = null;

            // A null capacity or an unlisted resource type matches no case, so Criar returns null
            // and Inicializar is skipped.
            switch (capacidadeDePagamento?.Proposta.TipoDeEmprestimo.TipoDeRecurso)
            {
                case TipoDeRecurso.Custeio:
                case TipoDeRecurso.Investimento:
                    verificador = _custeioOuInvestimento;
                    break;
                case TipoDeRecurso.Outros:
                    verificador = _outros;
                    break;
            }

            verificador?.Inicializar(capacidadeDePagamento);

            return verificador;
        }
    }
}
