/*
 * Describes one attachment for transfer: its identifiers, file metadata, dates, status with reason
 * and justification, and nested opinions and replies. The three lists start empty, so a new
 * instance can be enumerated without null checks. HistoricoDeAnexos and AnaliseTecnicaMatricula
 * start null.
 */
using ParceiroRural.Domain.AnalisesSureg.Enums;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexoViewModel
    {
        public int Id { get; set; }
        public int IdAnexoNecessario { get; set; }
        public int? IdAssociado { get; set; }
        public int? IdTecnicoAgronomo { get; set; }
        public int? IdColaboradorCorroborouVencimento { get; set; }
        public int? IdAnexo { get; set; }
        public int? IdAnaliseTecnicaMatricula { get; set; }
        public string NomeArquivo { get; set; }
        public string ContentType { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime? DataEmissao { get; set; }
        public DateTime? DataVencimento { get; set; }
        public string JustificativaBacenVencido { get; set; }
        /// <summary>
        /// Status holds the enum value, while NomeDoStatus is a separate string that is not derived
        /// from Status here, so whoever fills the object must set both.
        /// </summary>
        public StatusDoAnexo Status { get; set; }
        public string Motivo { get; set; }
        public string Justificativa { get; set; }
        public string NomeDoStatus { get; set; }
        public int? IdAnaliseQueSuregEfetuou { get; set; }
        public bool PossuiHistorico { get; set; }
        public AnaliseTecnicaMatriculaViewModel AnaliseTecnicaMatricula { get; set; }
        public List<ParecerDoAnexoDoRecursoLiberadoViewModel> PareceresDoAnexoDoRecursoLiberado { get; set; } = new List<ParecerDoAnexoDoRecursoLiberadoViewModel>();
        public List<ParecerDoAnexoDoDossieViewModel> PareceresDoAnexoDoDossie { get; set; } = new List<ParecerDoAnexoDoDossieViewModel>();
        public List<RespostaDoCriadorViewModel> RespostasDoCriador { get; set; } = new List<RespostaDoCriadorViewModel>();
        /// <summary>
        /// This array starts null, unlike the lists above, so readers must check it before use.
        /// </summary>
        public int[] HistoricoDeAnexos { get; set; }
        public string Base64 { get; set; }
        public string NomeDoColaboradorCorroborouVencimento { get; set; }
    }
}
