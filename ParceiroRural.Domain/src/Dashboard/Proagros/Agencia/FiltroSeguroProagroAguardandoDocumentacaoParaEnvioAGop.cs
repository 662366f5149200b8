/*
 * Matches proagros whose status falls in the grouped set for awaiting documentation before sending
 * to GOP. It shows a fixed label.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Agencia
{
    public sealed class FiltroSeguroProagroAguardandoDocumentacaoParaEnvioAGop : FiltroDeSeguroProagro
    {
        /// <summary>
        /// This is a membership test, so one filter covers every status in that group.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => StatusDoSeguroProagroAgrupado.AguardandoDocumentacaoParaEnvioAGop.Contains(q.Status);
        }

        public override string Texto()
        {
            return "Aguardando documentação para envio a GOP";
        }
    }
}
