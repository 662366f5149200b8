/*
 * Drives the last stages of a proposal's kit. Concluir moves a proposal from physical dossier
 * received or kit released to a concluded state. Finalizar moves a concluded kit to finalized once
 * a scanned document is attached. SalvarDocumentoAtualizado stores that document and sets the
 * kit's NomeArquivo, which Finalizar requires, so it is expected to run between the two. Each
 * state change also writes a Historico row and is committed by one SaveChanges.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using ParceiroRural.Domain.Dossies;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using DossieFisicoHelper = ParceiroRural.Domain.Helpers.DossieFisicoHelper;

namespace DraleVel.Api
{
    public sealed class KitsController : BaseApiController
    {
        #region Construtores

        private readonly ParceiroRural.Domain.Context.IParceiroRuralContext _context;
        /// <summary>
        /// Captured once per controller instance, so the history entry and dossier stamps of one
        /// request share the same instant.
        /// </summary>
        private readonly DateTime _dataAtual;

        public KitsController(ParceiroRural.Domain.Context.IParceiroRuralContext context)
        {
            _context = context;
            _dataAtual = DateTime.Now;
        }

        #endregion Construtores

        #region GET

        [HttpGet]
        [Route("~/api/Kits/Concluir/{id}")]
        public IHttpActionResult Concluir(int id)
        {
            var item = _context.Propostas.FirstOrDefault(q => q.Id == id);

            if (item == null)
            {
                return Error("Essa proposta não existe");
            }

            if (item.Kit == null)
            {
                return Error("Esse kit não existe");
            }

            // Only these two statuses can be concluded, and each takes a different extra path
            // below.
            if (item.Status != StatusDaProposta.DossieFisicoRecebido && item.Status != StatusDaProposta.KitLiberado)
            {
                return Error("A proposta não está aguardando conclusão do kit");
            }

            // A released kit can be concluded only after its single file has been printed. A
            // proposal coming from the physical dossier skips this check.
            if (item.Status == StatusDaProposta.KitLiberado && !KitHelper.ArquivoUnicoImpresso(item.Kit))
            {
                return Error("O arquivo único ainda não foi impresso");
            }

            if (item.Status == StatusDaProposta.DossieFisicoRecebido)
            {
                // Only the newest dossier version is stamped. If checking has already started, the
                // first checker is kept; otherwise the current user becomes both checker and
                // finisher.
                var dossieFisico = DossieFisicoHelper.UltimaVersao(item.Kit.DossiesFisicos);

                if (!dossieFisico.DataConferencia.HasValue)
                {
                    dossieFisico.IdColaboradorConferiu = Usuario.Id;
                    dossieFisico.DataConferencia = _dataAtual;
                }

                dossieFisico.IdColaboradorFinalizouConferencia = Usuario.Id;
                dossieFisico.DataFinalizacaoConferencia = _dataAtual;

                PropostaHelper.LiberarCheckout(item);
            }

            item.Kit.IdColaboradorConcluiu = Usuario.Id;
            item.Kit.DataKitConcluido = DateTime.Now;
            // Versao 1 is the original kit, and any other version counts as additional; for
            // example, Versao 2 gives KitAdicionalConcluido.
            item.Status = item.Kit.Versao == 1 ? StatusDaProposta.KitConcluido : StatusDaProposta.KitAdicionalConcluido;

            _context.Historicos.Add(new ParceiroRural.Domain.Historicos.Historico()
            {
                IdProposta = id,
                Data = _dataAtual,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.KitConcluido
            });

            _context.SaveChanges();

            return Success("O kit da proposta foi concluído com sucesso", null);
        }

        [HttpGet]
        [Route("~/api/Kits/Finalizar/{id}")]
        public IHttpActionResult Finalizar(int id)
        {
            // Access is refused only when the user is neither a collaborator nor responsible for
            // the formalization cell.
            if (!Usuario.EColaborador && !Usuario.EResponsavelCelulaFormalizacao)
            {
                return Error("Você não é responsável pela célula de formalização!");
            }

            var item = _context.Propostas.FirstOrDefault(q => q.Id == id);
            if (item == null)
            {
                return Error("Essa proposta não existe");
            }

            if (!PropostaHelper.EstaComKitConcluido(item))
            {
                return Error("O Kit não está concluído!");
            }

            if (item.Kit.NomeArquivo == null)
            {
                return Error("O documento digitalizado não foi enviado!");
            }

            item.Kit.DataKitFinalizado = DateTime.Now;
            item.Kit.IdColaboradorFinalizou = Usuario.Id;
            // KitConcluido becomes KitFinalizado; any other concluded status, such as
            // KitAdicionalConcluido, becomes KitAdicionalFinalizado.
            item.Status = item.Status == StatusDaProposta.KitConcluido ? StatusDaProposta.KitFinalizado : StatusDaProposta.KitAdicionalFinalizado;

            ParceiroRural.Domain.Helpers.PropostaHelper.LiberarCheckout(item);

            _context.Historicos.Add(new ParceiroRural.Domain.Historicos.Historico()
            {
                IdProposta = id,
                Data = _dataAtual,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.KitFinalizado
            });

            _context.SaveChanges();

            return Success("O Kit da proposta foi finalizado com sucesso!", null);
        }
        #endregion GET

        #region POST


        [HttpPost]
        [Route("~/api/Kits/SalvarDocumentoAtualizado")]
        public async Task<IHttpActionResult> SalvarDocumentoAtualizado([FromBody] KitViewModel viewModel)
        {
            // viewModel.Id is matched against the proposal id, not the kit id, and First throws
            // when the proposal has no kit.
            var kit = _context.Kits.First(q => q.IdProposta == viewModel.Id);

            kit.ArquivoKit = kit.ArquivoKit ?? new ParceiroRural.Domain.Kits.ArquivoKit();
            // An existing file entity has its binary replaced rather than being recreated. Invalid
            // Base64 throws before anything is saved.
            kit.ArquivoKit.Binario = Convert.FromBase64String(viewModel.Anexo.Base64);

            kit.ContentType = viewModel.Anexo.ContentType;
            // No separator is added, so "contrato" plus ".pdf" gives "contrato.pdf".
            kit.NomeArquivo = string.Concat(viewModel.Anexo.NomeArquivo, viewModel.Anexo.Extensao);
            _context.SaveChanges();

            // The upload runs only after the database save, so a failed upload leaves the new
            // binary and file name already committed.
            await ArquivoDeReferenciaHelper.UploadAsync(kit.ArquivoKit);

            return Success("Declaração assinada salva com sucesso!", null);
        }

        #endregion
    }
}
