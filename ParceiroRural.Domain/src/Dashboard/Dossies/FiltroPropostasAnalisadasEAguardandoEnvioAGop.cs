/*
 * Dossier filter for proposals in status AnalisadoEAguardandoEnvioAGop, exposed as the
 * PropostasAnalisadasEAguardandoEnvioAGop search filter; the status member is singular
 * ("Analisado") while the filter member is plural.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Dossies
{
    internal sealed class FiltroPropostasAnalisadasEAguardandoEnvioAGop : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasAnalisadasEAguardandoEnvioAGop;
        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.AnalisadoEAguardandoEnvioAGop;
    }
}
