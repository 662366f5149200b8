/*
 * Moves a proposal between workflow stages: printing its request, forwarding it to the Sureg
 * analysis and returning it to its creator for editing, plus lookup and suppression of a
 * matricula. Forwarding and returning first run an action class through ExecutarAcao, then add
 * Historico rows to the shared _context and save them with a single SaveChanges call. An
 * ExpectedException becomes an error message and redirect for the print action, and a Json(e)
 * response for the AJAX actions. Returning a proposal also counts its attachments before and after
 * and emails development when the counts differ.
 */
using IronBug.Helpers;
using ParceiroRural.Domain;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using DraleVel.Domain.Excecoes;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using TelroZa.BLL;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.Components;
using TelroZa.Helpers;
using TelroZa.Context;
using PrivatraUtil3;
using Historico = ParceiroRural.Domain.Historicos.Historico;
using IntHelper = PrivatraUtil3.IntHelper;
using Log = Serilog.Log;
using PropostaHelper = ParceiroRural.Domain.Helpers.PropostaHelper;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
        public async Task<ActionResult> ImprimirSolicitacao(int id)
        {
            try
            {
                var acao = new AcaoImprimirSolicitacao(id);
                await acao.ExecutarAsync();

                // A REFRESH header of 0 is added before the file is returned, so the client
                // reloads right after receiving it.
                Response.AddHeader("REFRESH", "0");

                return acao.Arquivo;
            }
            catch (ExpectedException e)
            {
                MensagemErro(e);
                // On an expected failure the user goes back to the Create page for the same id,
                // with the error message set.
                return RedirectToAction("Create", new { id });
            }
        }

        public async Task<ActionResult> _EncaminhaSureg(int id)
        {
            try
            {
                await ExecutarAcao<AcaoEncaminharParaSureg>(id);

                // History is only added once the action completes without throwing, so a failed
                // forward leaves no Historico entry.
                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    Data = _data,
                    IdUsuario = Usuario.Id,
                    AcaoDaProposta = ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.PropostaEncaminhadaParaAnaliseDaSureg
                });

                _context.SaveChanges();

                MensagemInformacao("A proposta foi encaminhada para célula analista/sede com sucesso!");

                // Notifications go out after SaveChanges, so they are not sent if saving the
                // history throws.
                _gerenciadorDeMensagemDaRevenda.EnviarComProposta(id);
                _gerenciadorDeMensagensDaPrePropostaDoLojista.EnviarComProposta(id);

                return Json();
            }
            catch (ExpectedException e)
            {
                return Json(e);
            }
        }

        /// <summary>
        /// Builds a map from the number in each justificativa_N form key to that field's value; for
        /// example, a key "justificativa_12" with the value "ok" becomes 12 → "ok".
        /// </summary>
        private Dictionary<int, string> RecuperaJustificativas()
        {
            var campos = Request.Form.AllKeys
                .Where(c => c.StartsWith("justificativa_"))
                .Select(a => IntHelper.ToInt32(a.Replace("justificativa_", "")));

            var justificativas = new Dictionary<int, string>();
            foreach (var campo in campos)
            {
                var justificativa = Request.Form[$"justificativa_{campo}"];
                // Keys whose form value is null are skipped, so they never appear in the map.
                if (justificativa != null)
                {
                    justificativas.Add(campo, justificativa);
                }
            }

            return justificativas;
        }

        public ActionResult _SelecionarMatricula(string numero, int idOficio, int idAnaliseTecnicaMatriculaIgnorar)
        {
            // The area stays 0 when no available matricula matches the number and oficio, so the
            // client always receives an AreaTotal value.
            decimal areaTotal = 0;
            var matricula = MatriculaBLL.SelecionarDisponivel(numero, idOficio);
            if(matricula != null)
            {
                areaTotal = matricula.AreaTotal;
            }
            var data = Json();
            data.Data.AreaTotal = areaTotal;

            return data;
        }
        public ActionResult AjaxSuprimirMatricula(TelroZa.Context.Matricula matricula)
        {
            // The suppression is recorded against the id of the current user.
            MatriculaBLL.Suprimir(matricula, Usuario.Id);

            return Json();
        }

        public async Task<ActionResult> _DevolverEdicao(int id = 0)
        {
            try
            {
                // First throws if no proposal has this id, and that exception is not an
                // ExpectedException, so it escapes the catch below.
                var proposta = _context.Propostas.First(q => q.Id == id);
                // The attachment count is taken before the action runs, so it reflects the
                // proposal's state before it is returned.
                var quantidadeInicial = proposta.Anexos().Count;
                Log.Logger.Information("Quantidade de anexos da proposta {IdProposta}: inicial {Count}", id, quantidadeInicial);
                
                await ExecutarAcao<AcaoDevolverParaEdicao>(id); 

                // In Sureg analysis, up to two entries are written: a visible one when Observacao
                // is not blank, and a hidden one (OcultarNoTimeline) when ObservacaoParaOTecnico
                // is not blank. If both are blank, no entry is written. A proposal in technical
                // analysis gets one visible entry, and any other state gets none.
                if (PropostaHelper.EstaEmAnaliseSureg(proposta))
                {
                    var analiseSureg = proposta.AnaliseSureg;

                    if (!string.IsNullOrWhiteSpace(analiseSureg.Observacao))
                    {
                        _context.Historicos.Add(new Historico
                        {
                            IdProposta = id,
                            Data = _data,
                            IdUsuario = Usuario.Id,
                            AcaoDaProposta = ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.PropostaEncaminhadaParaOCriador
                        });
                    }

                    if (!string.IsNullOrWhiteSpace(analiseSureg.ObservacaoParaOTecnico))
                    {
                        _context.Historicos.Add(new Historico
                        {
                            IdProposta = id,
                            Data = _data,
                            IdUsuario = Usuario.Id,
                            AcaoDaProposta = ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.PropostaEncaminhadaParaOCriador,
                            OcultarNoTimeline = true
                        });
                    }
                }
                else if (PropostaHelper.EstaEmAnaliseTecnica(proposta))
                {
                    _context.Historicos.Add(new Historico
                    {
                        IdProposta = id,
                        Data = _data,
                        IdUsuario = Usuario.Id,
                        AcaoDaProposta = ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.PropostaEncaminhadaParaOCriador
                    });
                }

                _context.SaveChanges();

                MensagemInformacao("A proposta foi devolvida para Gerente / Criador com sucesso!");
                
                // The proposal is queried again after saving, so the final attachment count is
                // taken after the devolution.
                proposta = _context.Propostas.First(q => q.Id == id);
                var quantidadeFinal = proposta.Anexos().Count;
                Log.Logger.Information("Quantidade de anexos da proposta {IdProposta}: final {Count}", id, quantidadeFinal);

                // For example, 3 attachments before and 2 after sends a development email whose
                // subject holds the proposal id and whose body is empty. The JSON success response
                // is still returned.
                if (quantidadeInicial != quantidadeFinal)
                {
                    _enviadorDeEmail.Desenvolvimento($"Quantidade de anexos diferente ao devolver para edição na proposta {id}", "");
                }
                
                return Json();
            }
            catch (ExpectedException e)
            {
                return Json(e);
            }
        }
    }
}
