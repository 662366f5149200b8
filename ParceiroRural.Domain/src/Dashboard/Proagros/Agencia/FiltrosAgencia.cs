/*
 * Builds the dashboard filter list for users who are creators or managers, in three groups:
 * general, summary and judgment, and cancellation. Each group helper creates new filters and tags
 * each one with the group name and the user's unit ids. The constructor then appends the groups in
 * that order. A user with neither role gets an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Proagros.Geral;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.Proagros.Agencia
{
    public sealed class FiltrosAgencia : List<FiltroDeSeguroProagro>
    {
        private readonly Usuario _usuario;

        public FiltrosAgencia(Usuario usuario)
        {
            // This must be assigned before Gerar runs, because Gerar reads it for the role checks
            // and the unit ids.
            _usuario = usuario;
            // The list is filled in the constructor, so it is complete as soon as it exists.
            Gerar();
        }

        private void Gerar()
        {
            if (!_usuario.EhCriador() && !_usuario.EhGerente()) return;
            
            // Union keeps the order in which filters first appear and drops any filter that equals
            // one already added.
            AddRange(Geral().Union(SumulaEJulgamento()).Union(Cancelamento()));
        }

        private IEnumerable<FiltroDeSeguroProagro> Geral()
        {
            var filtros = new List<FiltroDeSeguroProagro>(5)
            {
                new Geral.FiltroSeguroProagroAtivos(),
                new Geral.FiltroSeguroProagroEmEdicao(),
                new Geral.FiltroSeguroProagroDevolvidoParaEdicao().ComPrioridade(),
                new Geral.FiltroSeguroProagroSolicitado(),
                new FiltroSeguroProagroAguardandoDocumentacaoParaEnvioAGop().ComPrioridade()
            };

            for (var i = 0; i < filtros.Count; i++)
            {
                // The chained calls return a filter that is written back into the same slot, so
                // the list holds the configured result.
                filtros[i] = filtros[i].Grupo("Geral").Unidades(_usuario.IdsDasUnidades());
            }

            return filtros;
        }

        private IEnumerable<FiltroDeSeguroProagro> SumulaEJulgamento()
        {
            var filtros = new List<FiltroDeSeguroProagro>(2)
            {
                new FiltroSeguroProagroAguardandoImpressaoDaCop(),
                new FiltroSeguroProagroResultadoDoJulgamento()
            };

            for (var i = 0; i < filtros.Count; i++)
            {
                filtros[i] = filtros[i].Grupo("Súmula e julgamento").Unidades(_usuario.IdsDasUnidades());
            }

            return filtros;
        }

        private IEnumerable<FiltroDeSeguroProagro> Cancelamento()
        {
            var filtros = new List<FiltroDeSeguroProagro>(2)
            {
                new Sureg.FiltroSeguroProagroDesistencia(),
                new FiltroSeguroProagroAguardandoAssinaturaDoTermoDeDesistencia()
            };

            for (var i = 0; i < filtros.Count; i++)
            {
                filtros[i] = filtros[i].Grupo("Cancelamento").Unidades(_usuario.IdsDasUnidades());
            }

            return filtros;
        }
    }
}
