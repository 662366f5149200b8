/*
 * Deletes a proposal that is still in edit and has never been through analysis. Only its creating
 * collaborator may do this. The dependent records are removed first and the proposal row last, all
 * inside one transaction.
 */
#region

using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using DraleVel.Domain.Excecoes;
using TelroZa.Context;

#endregion

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoExcluirProposta : AcaoDeAnalise
    {
        public AcaoExcluirProposta(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        protected override async Task Validacao()
        {
            ValidarUsuario();
            ValidarProposta();
            await Task.CompletedTask;
        }

        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador();

            Proposta.ECriadorDaProposta(Usuario.Colaborador, true);
        }

        private void ValidarProposta()
        {
            Proposta.DeveEstarEmEdicao().NaoPodeTerPassadoPorAnalise();
        }

        protected override async Task Acao()
        {
            // Required makes the several SubmitChanges calls one unit. Any failure before Complete
            // rolls back every delete made so far.
            using (var transaction = new TransactionScope(TransactionScopeOption.Required)) {
                // The attachments are passed to PropostaAnexoBLL.Excluir as a snapshot list, not
                // as the live collection.
                PropostaAnexoBLL.Excluir(Proposta.PropostaAnexos.ToList(), Db);

                if (Proposta.Avalistas.Any()) {
                    Db.Avalistas.DeleteAllOnSubmit(Proposta.Avalistas);
                    Db.SubmitChanges();
                }

                if (Proposta.Garantias.Any()) {
                    Db.Garantias.DeleteAllOnSubmit(Proposta.Garantias);
                    Db.SubmitChanges();
                }

                if (Proposta.Historicos.Any()) {
                    // Historicos and DadosDaProposta have no SubmitChanges of their own. Their
                    // deletes are sent with the next SubmitChanges in this block.
                    Db.Historicos.DeleteAllOnSubmit(Proposta.Historicos);
                }

                if (Proposta.DadosDaProposta != null) {
                    Db.DadosDaPropostas.DeleteOnSubmit(Proposta.DadosDaProposta);
                }

                if (Proposta.AnaliseTecnicaMatriculas.Any()) {
                    Db.AnaliseTecnicaMatriculas.DeleteAllOnSubmit(Proposta.AnaliseTecnicaMatriculas);
                    Db.SubmitChanges();
                }

                // The proposal row is deleted last, after every child row that refers to it has
                // already been removed.
                Db.Propostas.DeleteOnSubmit(Proposta);
                Db.SubmitChanges();
                transaction.Complete();
            }

            await Task.CompletedTask;
        }

        protected override AcaoEnviarEmailDeNotificacao Notificacao() => null;
    }
}
