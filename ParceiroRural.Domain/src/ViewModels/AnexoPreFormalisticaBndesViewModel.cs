/*
 * Carries one attachment entry of a BNDES pre-formalistic record: who added it, when, at which
 * stage and with what opinion, plus the nested attachment details.
 */
using ParceiroRural.Domain.PreFormalisticasBndes.Enums;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexoPreFormalisticaBndesViewModel
    {
        public int Id { get; set; }
        public int IdPreFormalisticaBndes { get; set; }
        public int IdUsuario { get; set; }
        public int IdAnexo { get; set; }
        public DateTime Data { get; set; }
        public EtapaPreFormalistaBndes Etapa { get; set; }
        public string Parecer { get; set; }
        public AnexoViewModel Anexo { get; set; }
    }
}
