using System;
using System.Threading.Tasks;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Propostas;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.BLL.Validacoes.ValidacoesDePermissao;
using TelroZa.Context;

namespace TelroZa.BLL.Acoes.AcoesKit
{
    /// <summary>
    /// Ação destinada a enviar o Kit para aguardando ajustes
    /// </summary>
    public sealed class AcaoEncaminharParaAguardandoAjustes : AcaoDeAnalise
    {
        /// <summary>
        /// Inicializa a nova instância da classe <see cref="AcaoEncaminharParaAguardandoAjustes"/>
        /// </summary>
        /// <param name="idProposta">Id da proposta</param>
        /// <param name="usuario">Usuário que concluirá a ação, denotado também como Colaborador</param>
        public AcaoEncaminharParaAguardandoAjustes(int idProposta, Usuario usuario)
            : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Regras para validar se a ação pode ocorrer;
        /// </summary>
        protected override async Task Validacao()
        {
            await new ValidacaoAcaoSomenteParaColaborador(Usuario).ExecutarAsync();
        }

        /// <summary>
        /// Execução da ação
        /// </summary>
        protected override async Task Acao()
        {
            // One timestamp is shared by the send date, the last-status date and the history
            // entry, so all three match exactly.
            var data = DateTime.Now;
            Proposta.DataDeEnvioParaAjuste = data;
            Proposta.IdColaboradorQueEnviouParaAjuste = Usuario.Id;
            // StatusAnterior must be captured before SetStatus overwrites Status.
            // AcaoRetomarDoAjuste restores the proposal from this value.
            Proposta.StatusAnterior = Proposta.Status;
            PropostaHelper.SetStatus(Proposta, StatusDaProposta.AguardandoAjustesDaContratacao);
            Proposta.DataDoUltimoStatus = data;
            // Status is read after SetStatus, so the history entry records the status just set.
            Db.Historicos.InsertOnSubmit(new Historico
            {
                IdProposta = Proposta.Id,
                Data = data,
                IdUsuario = Usuario.Id,
                Tipo = (int)ParceiroRural.Domain.Historicos.TipoDeHistorico.Proposta,
                Status = Proposta.Status
            });
            Db.SubmitChanges();

            await Task.CompletedTask;
        }
    }
}
