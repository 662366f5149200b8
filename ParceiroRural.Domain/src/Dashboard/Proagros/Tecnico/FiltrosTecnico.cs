/*
 * Builds the "Meus proagros" filters for technicians: five filters, each tied to the user as
 * technician and to the user's unit ids. Any other user gets an empty list.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Dashboard.Proagros.Tecnico
{
    public sealed class FiltrosTecnico : List<FiltroDeSeguroProagro>
    {
        private readonly Usuario _usuario;

        public FiltrosTecnico(Usuario usuario)
        {
            // This must be set before Gerar reads it.
            _usuario = usuario;
            Gerar();
        }

        private void Gerar()
        {
            if (!_usuario.EhTecnico()) return;
            
            Add(new Proagros.Geral.FiltroSeguroProagroAtivos());
            Add(new Proagros.Geral.FiltroSeguroProagroEmEdicao());
            Add(new Proagros.Geral.FiltroSeguroProagroDevolvidoParaEdicao().ComPrioridade());
            Add(new Proagros.Geral.FiltroSeguroProagroSolicitado());
            Add(new Agencia.FiltroSeguroProagroAguardandoImpressaoDaCop());

            // Replaces each entry through the indexer with the configured filter that the chain
            // returns.
            for (var i = 0; i < Count; i++)
            {
                this[i] = this[i].Grupo("Meus proagros").Tecnico(_usuario).Unidades(_usuario.IdsDasUnidades());
            }
        }
    }
}
