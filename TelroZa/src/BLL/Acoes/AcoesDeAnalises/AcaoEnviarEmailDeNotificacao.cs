/*
 * Emails one message about a proposal to a set of users, with a subject built from the system
 * name, the proposal id and the associate's name.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using ParceiroRural.Domain.Mensageria;
using TelroZa.Context;
using PrivatraUtil3.Controller;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoEnviarEmailDeNotificacao : IAcao
    {
        private readonly Proposta _proposta;
        private readonly string _mensagem;
        private readonly Usuario[] _usuarios;

        public AcaoEnviarEmailDeNotificacao(Proposta proposta, string mensagem, params Usuario[] usuario)
        {
            _proposta = proposta;
            _mensagem = mensagem;
            _usuarios = usuario;
        }

        public async Task ExecutarAsync()
        {
            // With no users, the action ends without resolving any service or sending anything.
            if (!_usuarios.Any())
            {
                await Task.CompletedTask;
                return;
            }

            var db = DependencyResolver.Current.GetService<ParceiroRural.Domain.Context.IParceiroRuralContext>();
            var enviadorDeEmail = DependencyResolver.Current.GetService<IEnviadorDeEmail>();
            // The users are reloaded by id from the resolved context, so the sender gets entities
            // from that context rather than the instances passed in.
            var ids = _usuarios.Select(q => q.Id);
            var couscuario = db.Usuarios.Where(q => ids.Contains(q.Id));
            enviadorDeEmail.Enviar(couscuario.ToList(), $"{PrivatraUtilController.NOME_SISTEMA} - Proposta nº {_proposta.Id} - Associado: {_proposta.Associado.Nome}", _mensagem);

            await Task.CompletedTask;
        }
    }
}
