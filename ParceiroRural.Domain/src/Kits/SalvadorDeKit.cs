/*
 * Creates or updates a Proposta's Kit and, when the proposal's kit is already finalized, archives
 * it as a HistoricoKit version and reopens it for an additional kit. Salvar sets _idUsuario,
 * _proposta and _kit, which Versionar reads; the status method records the _idUsuario left by the
 * last Salvar on this instance, or 0 if none ran.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using IronBug.Helpers;

namespace ParceiroRural.Domain.Kits
{
    internal sealed class SalvadorDeKit : ISalvadorDeKit
    {
        private readonly IParceiroRuralContext _context;
        private Kit _kit;
        private int _idUsuario;
        private Proposta _proposta;


        public SalvadorDeKit(IParceiroRuralContext context)
            => _context = context;

        public async Task Salvar(int idProposta, int idUsuario)
        {
            _idUsuario = idUsuario;
            // First throws when no proposal has this id, while a missing kit means a new one at
            // version 1.
            _proposta = _context.Propostas.First(q => q.Id == idProposta);
            _kit = _context.Kits.FirstOrDefault(q => q.IdProposta == idProposta);

            if (_kit == null)
            {
                _kit = new Kit
                {
                    IdProposta = idProposta,
                    Data = DateTime.Now,
                    IdColaborador = idUsuario,
                    Versao = 1
                };
                _context.Kits.Add(_kit);
            }
            else
            {
                // A finalized kit is archived, then the proposal moves to
                // AguardandoLiberacaoDoKitAdicional and is checked out to the user; otherwise only
                // the kit's collaborator changes.
                if (_proposta.EstaComKitFinalizado())
                {
                    var usuario = await _context.Usuarios.FindAsync(_idUsuario);
                    await Versionar();
                    _proposta.Status = StatusDaProposta.AguardandoLiberacaoDoKitAdicional;
                    _proposta.Checkout(usuario);
                }
                else
                {
                    _kit.IdColaborador = idUsuario;
                }
            }

            // This save persists the new kit, or the reset kit and proposal status; the history
            // row and attachment deletions were saved earlier inside Versionar.
            _context.SaveChanges();
        }

        /// <summary>
        /// Only an attachment whose required-attachment record exists with LocalUso KitAdicional
        /// moves the proposal to KitAdicionalLiberado and adds a matching Historico dated now.
        /// </summary>
        public void AtualizarStatusDaPropostaParaKitAdicionalCasoExistaAnexosAdicionais(int idProposta, Anexo anexo)
        {
            var anexoNecessario = _context.AnexosNecessarios.FirstOrDefault(q => q.Id == anexo.IdAnexoNecessario);
            if (anexoNecessario == null) return;
            if (anexoNecessario.LocalUso != AnexosNecessarios.Enums.LocalDeUso.KitAdicional) return;

            var proposta = _context.Propostas.First(q => q.Id == idProposta);
            proposta.Status = StatusDaProposta.KitAdicionalLiberado;
            _context.Historicos.Add(new Historicos.Historico
            {
                IdProposta = proposta.Id,
                Data = DateTime.Now,
                IdUsuario = _idUsuario,
                AcaoDaProposta = AcaoDaProposta.KitAdicionalLiberado
            });
            _context.SaveChanges();
        }

        private async Task Versionar()
        {
            await _kit.ArquivoKit.CarregarAsync();

            // Any missing value among those copied below throws before anything is written.
            if (_kit.ArquivoKit.Binario == null || _kit.ContentType == null || _kit.NomeArquivo == null
                || _kit.DataImpresso == null
                || _kit.DataKitLiberado == null || _kit.IdColaboradorLiberou == null
                || _kit.DataKitConcluido == null || _kit.DataKitFinalizado == null
                || _kit.IdColaboradorConcluiu == null
                || _kit.IdColaboradorFinalizou == null || _kit.IdColaboradorImprimiu == null)
                throw new Exception("alguma informação do kit não foi adicionada antes de sua finalização!");
            // Versao and Data keep the archived version's values: version 2 is stored as 2 and the
            // kit becomes 3.
            var historico = new HistoricoKit
            {
                DataImpresso = _kit.DataImpresso.Value,
                DataKitConcluido = _kit.DataKitConcluido.Value,
                DataKitFinalizado = _kit.DataKitFinalizado.Value,
                DataKitLiberado = _kit.DataKitLiberado.Value,
                IdColaboradorConcluiu = _kit.IdColaboradorConcluiu.Value,
                IdColaboradorFinalizou = _kit.IdColaboradorFinalizou.Value,
                IdColaboradorImprimiu = _kit.IdColaboradorImprimiu.Value,
                IdColaboradorLiberou = _kit.IdColaboradorLiberou.Value,
                IdKit = _kit.IdProposta,
                Versao = _kit.Versao,
                Data = _kit.Data,
                IdColaborador = _kit.IdColaborador,
                Binario = _kit.ArquivoKit.Binario,
                ContentType = _kit.ContentType,
                NomeArquivo = _kit.NomeArquivo
            };
            // Each KitAnexo becomes a HistoricoKitAnexo for the same Anexo, then the KitAnexo rows
            // are deleted so the next version starts with none.
            historico.HistoricoKitAnexos.AddRange(_kit.KitsAnexo
                                                   .Select(k => new HistoricoKitAnexo { IdAnexo = k.IdAnexo }));
            _context.HistoricosKit.Add(historico);
            _context.KitsAnexo.RemoveRange(_kit.KitsAnexo);
            _context.SaveChanges();
            await historico.UploadAsync();

            // The kit is restamped with the current user and time and its copied fields cleared;
            // Salvar's SaveChanges persists this reset.
            _kit.Data = DateTime.Now;
            _kit.IdColaborador = _idUsuario;
            _kit.DataImpresso = null;
            _kit.DataKitConcluido = null;
            _kit.DataKitFinalizado = null;
            _kit.IdColaboradorConcluiu = null;
            _kit.IdColaboradorFinalizou = null;
            _kit.IdColaboradorImprimiu = null;
            _kit.IdColaboradorLiberou = null;
            _kit.DataKitLiberado = null;
            _kit.ContentType = null;
            _kit.NomeArquivo = null;
            _kit.Versao++;
        }
    }
}
