/*
 * Part of PropostaController that stores a user message in TempData with line breaks turned into
 * HTML breaks, builds DynamicJsonResult responses and holds an attachments response shape.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DraleVel.Domain.Excecoes;
using TelroZa.Components;
using TelroZa.Context;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
        #region ReleaseMotivo

        public void MensagemInformacao(string mensagem) {
            TempData[ChaveMensagem] = TratarMensagem(mensagem);
        }

        #endregion ReleaseMotivo

        #region Actions

        public DynamicJsonResult Json() => new DynamicJsonResult();

        public DynamicJsonResult Json(ExpectedException exception) => new DynamicJsonResult(exception);

        #endregion

        /// <summary>
        /// Each \r\n, lone \r or lone \n becomes &lt;br/&gt;; \r\n is tried first so "a\r\nb"
        /// yields one break, not two.
        /// </summary>
        private static string TratarMensagem(string mensagem) => Regex.Replace(mensagem, @"\r\n|\r|\n", "<br/>");

        private class AnexosResponse
        {
            public string Erros { get; set; }

            public List<Anexo> Anexos { get; set; } = new List<Anexo>();
        }
    }
}
