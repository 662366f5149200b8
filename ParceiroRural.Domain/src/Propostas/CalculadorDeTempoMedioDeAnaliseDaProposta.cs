/*
 * Estimates how many days the current analysis queue needs: it counts proposals whose status is in
 * StatusDaPropostaAgrupado.AnaliseSureg, divides by the configured daily capacity and rounds up.
 */
using System;
using System.Linq;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas
{
    public sealed class CalculadorDeTempoMedioDeAnaliseDaProposta : ICalculadorDeTempoMedioDeAnaliseDaProposta
    {
        private readonly IParceiroRuralContext _context;
        private readonly int _capacidadeDeAnaliseDiaria;

        public CalculadorDeTempoMedioDeAnaliseDaProposta(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            _capacidadeDeAnaliseDiaria = configuracoes.CapacidadeDeAnaliseDiaria;
        }

        public int Calcular()
        {
            // The decimal cast avoids integer division: 25 proposals with capacity 10 give 2.5,
            // rounded up to 3, and 0 proposals give 0, while a capacity of 0 makes the division
            // throw DivideByZeroException.
            return (int)Math.Ceiling((decimal)_context.Propostas.Count(q => Enums.StatusDaPropostaAgrupado.AnaliseSureg.Contains(q.Status)) / _capacidadeDeAnaliseDiaria);
        }
    }
}
