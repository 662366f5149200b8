/*
 * Records the staff conference of a proposal's physical dossier. Salvar loads the proposal into a
 * new data context, validates, and only then writes. Validation requires the user to act as a
 * staff member, the proposal to be awaiting dossier conference, and that staff member to be
 * allowed to confer it. The opinion text in Parecer is stored on the latest dossier version.
 */
using System;
using System.Threading.Tasks;
using TelroZa.BLL;
using TelroZa.BLL.Validacoes.ValidacoesDePermissao;
using TelroZa.Context;
using TelroZa.Helpers;
using PrivatraUtil3;

namespace TelroZa.ViewModels.DossiesFisicos
{
    public sealed class ConferenciaDossieFisicoViewModel
    {
        public int IdProposta { get; set; }
        public string Parecer { get; set; }

        ParceiroRuralDataContext _db;
        Proposta _proposta;

        /// <summary>
        /// The order matters. Validar reads _proposta set by CarregarDados, and any exception it
        /// throws stops before SubmitChanges, so nothing is saved.
        /// </summary>
        public async Task Salvar(Usuario usuario)
        {
            CarregarDados();

            await Validar(usuario);

            SalvarDados(usuario);
        }

        private void CarregarDados()
        {
            // Each call gets its own context. The proposal and its dossiers are tracked by this
            // context, so the save must use the same _db.
            _db = BancoDados.GetDataContext();
            _proposta = PropostaBLL.DeveExistirProposta(IdProposta, _db);
        }

        private async Task Validar(Usuario usuario)
        {
            await new ValidacaoAcaoSomenteParaColaborador(usuario).ExecutarAsync();

            // The status check comes after the staff-only check, so non-staff users get the
            // permission failure first.
            if (!_proposta.EstaAguardandoConferenciaDoDossieFisico())
                throw new DraleVel.Domain.Excecoes.ExpectedException("A proposta não está aguardando a conferência do dossiê físico.");

            if (!_proposta.PodeConferirDossieFisico(usuario.Colaborador))
                throw new DraleVel.Domain.Excecoes.AcaoNaoPermitidaException();
        }

        private void SalvarDados(Usuario usuario)
        {
            // Only the highest version is updated. The change is not saved until SubmitChanges.
            EntidadeHelper.UltimaVersao(_proposta.Kit.DossieFisicos).AtualizarConferencia(usuario, Parecer);
            _db.SubmitChanges();
        }
    }
}
