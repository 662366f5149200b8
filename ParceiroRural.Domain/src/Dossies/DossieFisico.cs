/*
 * Models one version of a physical dossier sent for a kit: who filled and sent it, when its
 * dispatch and receipt were reported, and the review with its opinion and closing, each as a
 * collaborator id plus a date. The Devolvido extension decides whether a dossier counts as
 * returned for corrections.
 */
using ParceiroRural.Domain.Kits;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParceiroRural.Domain.Dossies
{
    public class DossieFisico
    {
        public int Id { get; set; }

        public int Versao { get; set; }

        public int? IdVersaoAnterior { get; set; }

        public int IdKit { get; set; }

        public int IdColaboradorPreencheuEnvio { get; set; }

        public DateTime DataPreenchimentoEnvio { get; set; }

        public DateTime DataEnvio { get; set; }

        public string ObservacoesEnvio { get; set; }

        public int? IdColaboradorInformouEnvio { get; set; }

        public DateTime? DataEnvioInformado { get; set; }

        public int? IdColaboradorInformouRecebimento { get; set; }

        public DateTime? DataRecebimentoInformado { get; set; }

        public int? IdColaboradorConferiu { get; set; }

        public DateTime? DataConferencia { get; set; }

        public string ParecerConferencia { get; set; }

        public int? IdColaboradorFinalizouConferencia { get; set; }

        public DateTime? DataFinalizacaoConferencia { get; set; }

        public virtual Kit Kit { get; set; }

        /// <summary>
        /// Navigation set read by Devolvido; any element in it makes this dossier count as
        /// returned.
        /// </summary>
        public virtual ICollection<DossieFisico> DossiesFisicos { get; set; }
    }

    public static class DossieFisicoHelper
    {
        /// <summary>
        /// Returns true if DossiesFisicos has any element or the kit's proposal is in status
        /// DossieFisicoDevolvidoParaCorrecoes; Kit, Kit.Proposta and DossiesFisicos must be
        /// non-null for this to run.
        /// </summary>
        public static bool Devolvido(this DossieFisico dossieFisico)
        {
            return (dossieFisico.DossiesFisicos.Any() || dossieFisico.Kit.Proposta.Status == Propostas.Enums.StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes);
        }
    }
}
