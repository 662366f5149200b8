/*
 * Describes a document attached during the formalization of a BNDES pre-formalistic record,
 * together with the result of analysing it.
 */
using ParceiroRural.Domain.PreFormalisticasBndes.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public class DocumentoDaFormalizacaoAnexoViewModel
    {
        public int Id { get; set; }
        public int IdPreFormalisticaBndes { get; set; }
        public int IdUsuarioQueAnexou { get; set; }
        public int IdAnexo { get; set; }
        /// <summary>
        /// Nullable, as is DataDaAnalise, so both can stay empty until an analysis happens.
        /// </summary>
        public int? IdUsuarioQueAnalisou { get; set; }

        /// <summary>
        /// Defaults to NaoAnalisado, so a new instance needs no explicit status.
        /// </summary>
        public StatusDoDocumentoDaFormalizacaoAnexo Status { get; set; }
            = StatusDoDocumentoDaFormalizacaoAnexo.NaoAnalisado;

        public string Parecer { get; set; }
        public DateTime? DataDaAnalise { get; set; }
        public bool Historico { get; set; }
        public string NomeDoArquivo { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public string NomeDoAnexoNecessario { get; set; }
        public string NomeDoAnalista { get; set; }
    }
}
