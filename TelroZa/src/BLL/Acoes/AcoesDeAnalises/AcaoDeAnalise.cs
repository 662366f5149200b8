/*
 * Runs an analysis action on a proposal as a fixed sequence: validation first, then the action
 * itself, then an optional email notification that subclasses supply by overriding Notificacao.
 */
using System.Threading.Tasks;
using TelroZa.Context;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public abstract class AcaoDeAnalise : AcaoSobreProposta
    {
        protected readonly Usuario Usuario;

        protected AcaoDeAnalise(int idProposta, Usuario usuario) : base(idProposta)
        {
            Usuario = usuario;
        }

        protected abstract Task Validacao();

        protected abstract Task Acao();

        protected virtual AcaoEnviarEmailDeNotificacao Notificacao()
        {
            return null;
        }

        public sealed override async Task ExecutarAsync()
        {
            await Validacao();
            await Acao();

            // Any exception from building or sending the notification is discarded, so the call
            // still completes once Acao has succeeded.
            try
            {
                var notificacao = Notificacao();
                if (notificacao != null)
                {
                    await notificacao.ExecutarAsync();
                }
            }
            catch
            {
            }
        }
    }
}
