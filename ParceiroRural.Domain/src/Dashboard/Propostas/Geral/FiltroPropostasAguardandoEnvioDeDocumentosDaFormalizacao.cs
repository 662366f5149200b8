/*
 * A dossier filter matching the single status AguardandoEnvioDeDocumentosDaFormalizacao. The
 * formalization cell lists it in its BNDES pré formalística group, right after the BNDES
 * formalization-cell filter.
 */
using ParceiroRural.Domain.Dashboard.Dossies;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostasAguardandoEnvioDeDocumentosDaFormalizacao : FiltroDeDossie
    {
        public override FiltroDePesquisa Filtro() => FiltroDePesquisa.PropostasAguardandoEnvioDeDocumentosDaFormalizacao;

        public override Expression<Func<Proposta, bool>> Predicate() => p => p.Status == StatusDaProposta.AguardandoEnvioDeDocumentosDaFormalizacao;
    }
}
