/*
 * One collaborator's verdict on one attachment of a released resource, with a status and a proven
 * amount. When the entry is saved, its collaborator and date are overwritten by
 * SalvadorDeParecerDoAnexoDoRecursoLiberado.
 */
using System;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.RecursosLiberados.Enums;

namespace ParceiroRural.Domain.RecursosLiberados
{
    public class ParecerDoAnexoDoRecursoLiberado : IAnexoDoAssociado
    {
        public int Id { get; set; }

        public int IdAnexo { get; set; }
        public int IdRecursoLiberado { get; set; }
        public int IdColaborador { get; set; }

        public StatusDoAnexoDoRecursoLiberado? Status { get; set; }
        /// <summary>
        /// Counts toward RecursoLiberado.ValorLiberado only when Status is Analisado. A null amount
        /// adds nothing, and a null Status is compared as the enum's default value.
        /// </summary>
        public decimal? ValorDaComprovacao { get; set; }

        public DateTime Data { get; set; }
        public string Parecer { get; set; }

        public virtual Anexo Anexo { get; set; }
        public virtual RecursoLiberado RecursoLiberado { get; set; }
        public virtual Colaborador Colaborador { get; set; }
    }
}
