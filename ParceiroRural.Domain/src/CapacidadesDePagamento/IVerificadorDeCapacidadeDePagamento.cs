/*
 * Stateful payment-capacity verifier: it is given a capacity and returns a bool verdict and Linha
 * arrays keyed by string, and it exposes Logs, Mensagens and a settable Debug flag.
 */
using ParceiroRural.Domain.CapacidadesDePagamento.Models;
using System.Collections.Generic;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    public interface IVerificadorDeCapacidadeDePagamento
    {
        bool AvalistasTemPortePatrimonial { get; }
        List<string> Logs { get; }
        List<string> Mensagens { get; }
        bool Debug { get; set; }

        void Inicializar(CapacidadeDePagamento capacidadeDePagamento);
        
        bool Verificar();

        Dictionary<string, Linha[]> Resultados();
    }
}
