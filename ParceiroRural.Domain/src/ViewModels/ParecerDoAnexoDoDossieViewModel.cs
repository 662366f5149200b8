/*
 * An opinion on one dossier attachment within a proposal. It records who gave it, when, its text
 * and an optional status, plus the collaborator's name and formalization-cell flag.
 */
using ParceiroRural.Domain.Dossies.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public class ParecerDoAnexoDoDossieViewModel
    {
        public int Id { get; set; }
        public int IdAnexo { get; set; }
        public int IdProposta { get; set; }
        public int IdColaborador { get; set; }
        /// <summary>
        /// Nullable, so an opinion can exist with no status set.
        /// </summary>
        public StatusDoAnexoDoDossie? Status { get; set; }
        public DateTime Data { get; set; }
        public string Parecer { get; set; }
        public string NomeDoColaborador { get; set; }
        public bool ColaboradorEResponsavelCelulaFormalizacao { get; set; }
    }
}
