using System;
using System.Threading.Tasks;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Propostas;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.BLL.Validacoes.ValidacoesDePermissao;
using TelroZa.Context;

namespace TelroZa.BLL.Acoes.AcoesKit
{
    /// <summary>
    /// Ação destinada a retornar do ajuste
    /// </summary>
    public sealed class AcaoRetomarDoAjuste : AcaoDeAnalise
    {
        /// <summary>
        /// Inicializa a nova instância da classe <see cref="AcaoRetomarDoAjuste"/>
        /// </summary>
        /// <param name="idProposta">Id da proposta</param>
        /// <param name="usuario">Usuário que concluirá a ação, denotado também como Colaborador</param>
        public AcaoRetomarDoAjuste(int idProposta, Usuario usuario)
            : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Regras para validar se a ação pode ocorrer;
        /// </summary>
        protected override async Task Validacao()
        {
            await new ValidacaoAcaoSomenteParaColaborador(Usuario).ExecutarAsync();

            // Only proposals in KitAguardandoAjustes can be resumed. Any other status is rejected
            // here.
            if (Proposta.Status != (int)StatusDaProposta.AguardandoAjustesDaContratacao)
                throw new ExpectedException("A proposta não está aguardando ajustes.");
        }

        /// <summary>
        /// Execução da ação
        /// </summary>
        protected override async Task Acao()
        {
            // Without a stored previous status, nothing changes. No status is set, no history is
            // inserted and nothing is submitted.
            if (!Proposta.StatusAnterior.HasValue)
                return;

            var data = DateTime.Now;
            // The status saved when the proposal was sent for adjustments is restored exactly as
            // it was stored.
            Proposta.Status = Proposta.StatusAnterior.Value;
            // StatusAnterior is cleared so that a later send for adjustments stores a fresh value.
            // DataDeEnvioParaAjuste is kept.
            Proposta.IdColaboradorQueEnviouParaAjuste = null;
            Proposta.StatusAnterior = null;
            Proposta.DataDoUltimoStatus = data;
            // The history entry records the restored status, with the same timestamp as
            // DataDoUltimoStatus.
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
