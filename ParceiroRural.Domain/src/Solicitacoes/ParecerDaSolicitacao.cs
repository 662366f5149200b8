/*
 * A written opinion on a request, recording the user who gave it and when.
 */
using System;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Solicitacoes
{
    public class ParecerDaSolicitacao
    {
        public int Id { get; set; }

        public int IdSolicitacao { get; set; }
        public int IdUsuario { get; set; }

        public DateTime Data { get; set; }

        public string Parecer { get; set; }

        public virtual Solicitacao Solicitacao { get; set; }

        public virtual Usuario Usuario { get; set; }
    }
}
