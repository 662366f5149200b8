/*
 * Specializes the shared recently-inactive filter from the Geral namespace for the Edicao status
 * group. The configuration is passed straight to the base constructor.
 */
using LinqKit;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas.Geral;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System.Data.Entity;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.CriadorProposta
{
    internal sealed class FiltroPropostaInativaUltimosDias : BaseFiltroPropostasInativasUltimosDias
    {
        public FiltroPropostaInativaUltimosDias(IConfiguracoes configuracoes)
            : base(configuracoes)
        {
        }

        /// <summary>
        /// This method has the same name as the StatusDaProposta enum and returns the Edicao group
        /// array.
        /// </summary>
        protected override StatusDaProposta[] StatusDaProposta()
        {
            return StatusDaPropostaAgrupado.Edicao;
        }
    }
}
