using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Propostas;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.Context;
using TelroZa.BLL.Validacoes.ValidacoesDeDossieFisico;
using TelroZa.Helpers;

namespace TelroZa.BLL.Acoes.AcoesDeDossiesFisicos
{
    /// <summary>
    /// Ação de informar envio do dossiê físico.
    /// </summary>
    public sealed class AcaoInformarEnvioDoDossieFisico : AcaoDeAnalise
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        /// <param name="idProposta"></param>
        /// <param name="usuario"></param>
        public AcaoInformarEnvioDoDossieFisico(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Lógica de validação da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Validacao()
        {
            // The shared shipping validation runs before the local dossier and attachment checks,
            // so its errors are reported first.
            await new ValidacaoDeEnvioDoDossieFisico(Proposta, Usuario).ExecutarAsync();

            ValidarDossieFisico();
            ValidarAnexosPendentes();
        }

        /// <summary>
        /// Se algum dossiê físico ainda não está conferido, aborta o método.
        /// Caso contrário, lança exceção.
        /// </summary>
        private void ValidarDossieFisico()
        {
            // Passes only while at least one dossier is still unchecked. All returns true on an
            // empty list, so an empty list falls through to the count check.
            if (!Proposta.Kit.DossieFisicos.All(d => d.Conferido))
            {
                return;
            }

            // With no dossier at all, the user is asked for the shipping data first. Otherwise
            // every dossier is already checked and shipping is refused.
            if (Proposta.Kit.DossieFisicos.Count == 0)
            {
                throw new ExpectedException("Preencha as informações de envio antes.");
            }

            throw new ExpectedException("Salve as informações antes de continuar com o envio.");
        }

        /// <summary>
        /// Se existem anexos pendentes em aberto na proposta, lança exceção.
        /// Caso contrário, aborta o método.
        /// </summary>
        private void ValidarAnexosPendentes()
        {
            // Any attachment pending that is not finalized blocks the shipping command.
            if (Proposta.PendenciaAnexos.Any(p => !p.Finalizada))
            {
                throw new ExpectedException("Não é permitido o comando de envio do dossiê enquanto constar anexo pendente na proposta.");
            }
        }

        /// <summary>
        /// Lógica principal da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Acao()
        {
            // Only the latest dossier version records who reported the shipment and when.
            var dossieFisicoMaisRecente = EntidadeHelper.UltimaVersao(Proposta.Kit.DossieFisicos);

            DraleVel.Domain.Propostas.PropostaHelper.SetStatus(Proposta, StatusDaProposta.DossieFisicoEnviado);

            dossieFisicoMaisRecente.IdColaboradorInformouEnvio = Usuario.Id;
            dossieFisicoMaisRecente.DataEnvioInformado = DateTime.Now;

            Db.SubmitChanges();

            await Task.CompletedTask;
        }
    }
}
