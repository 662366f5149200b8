/*
 * Records that a proposal's physical dossier was sent: the send date, notes, who filled them in
 * and when. Salvar loads the proposal, runs the send validation, and then writes to the current
 * dossier version. If no version exists, or the latest one is already conferred, a new version is
 * created instead.
 */
using System;
using System.Threading.Tasks;
using TelroZa.BLL;
using TelroZa.BLL.Validacoes.ValidacoesDeDossieFisico;
using TelroZa.Context;
using TelroZa.Helpers;
using PrivatraUtil3;

namespace TelroZa.ViewModels.DossiesFisicos
{
    public sealed class EnvioDossieFisicoViewModel
    {
        public int IdProposta { get; set; }
        public DateTime DataEnvio { get; set; }
        public string Observacoes { get; set; }

        ParceiroRuralDataContext _db;
        Proposta _proposta;

        public async Task Salvar(Usuario usuario)
        {
            CarregarDados();

            await Validar(usuario);

            SalvarDados(usuario);
        }

        private void CarregarDados()
        {
            _db = BancoDados.GetDataContext();
            _proposta = PropostaBLL.DeveExistirProposta(IdProposta, _db);
        }

        private async Task Validar(Usuario usuario)
        {
            await new ValidacaoDeEnvioDoDossieFisico(_proposta, usuario)
                .ExecutarAsync();
        }

        private void SalvarDados(Usuario usuario)
        {
            // This may return a newly inserted version, which is then filled in and saved in the
            // same SubmitChanges call.
            var dossie = RecuperarVersaoAtual();

            dossie.IdColaboradorPreencheuEnvio = usuario.Id;
            // The fill-in time comes from the server clock. DataEnvio is the date the user
            // entered.
            dossie.DataPreenchimentoEnvio = DateTime.Now;
            dossie.DataEnvio = DataEnvio;
            dossie.ObservacoesEnvio = Observacoes;

            _db.SubmitChanges();
        }

        private DossieFisico RecuperarVersaoAtual()
        {
            var versaoAtual = EntidadeHelper.UltimaVersao(_proposta.Kit.DossieFisicos);

            // A conferred version is not reopened. Sending again starts a new version, while an
            // unconferred one is updated in place.
            if (versaoAtual == null || versaoAtual.Conferido)
                return Versionar(versaoAtual);

            return versaoAtual;
        }

        private DossieFisico Versionar(DossieFisico versaoAtual)
        {
            // Version numbers go up by one from the previous version. With no previous version,
            // Versao is 0 + 1 = 1 and IdVersaoAnterior is null. After version 3, the new one is 4
            // and points to version 3's Id.
            var nova = new DossieFisico
            {
                Versao = versaoAtual.IfNotNull(d => d.Versao, 0) + 1,
                IdVersaoAnterior = versaoAtual.IfNotNull(d => (int?)d.Id, null)
            };

            // The kit key is set from IdProposta.
            nova.IdKit = IdProposta;

            _db.DossieFisicos.InsertOnSubmit(nova);

            return nova;
        }
    }
}
