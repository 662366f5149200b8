/*
 * Serves the pages for creating and editing credit proposals in the new flow, filling each view
 * with lookup lists read from the context. Criar and Editar first call
 * VerificarTiposDeAnexoNecessario and send the user to Erro when required attachment types or
 * credit lines are not configured. They then run PodeEditarProposta for the current user and
 * return to the dashboard with its message on failure. Editar also loads the proposal graph, sends
 * legacy proposals to PropostaController, and builds the guarantee grades and the step map from
 * GerarPassos. Erro repeats the same checks to list what is missing.
 */
using IronBug.DomainValidation;
using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnalisesTecnica.Enums;
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.NovasPropostas.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using PrivatraUtil3.Web;
using System.Security;
using ParceiroRural.Domain.ViewModels.NovasPropostas;
using ParceiroRural.Domain.ViewModels.Propostas;
using ParceiroRural.Context;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas.Validations;
using ParceiroRural.Domain.AnalisesSureg.Validations;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace DraleVel.Controllers
{
    public class NovaPropostaController : BaseController
    {
        /// <summary>
        /// Source of every query here; reads mostly use AsNoTracking, so the loaded entities are
        /// not attached to the context.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Supplies GrauMinimoDeJustificativaDaGarantia, which sets how many guarantee grades
        /// Editar offers.
        /// </summary>
        private readonly IConfiguracoes _configuracoes;

        public NovaPropostaController(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            _configuracoes = configuracoes;
        }

        /// <summary>
        /// Opens the empty form for a new proposal, so only lookup lists are loaded and no proposal
        /// is read.
        /// </summary>
        public ActionResult Criar()
        {
            // The configuration check runs before any lookup query, so nothing else is loaded when
            // setup is incomplete.
            if(VerificarTiposDeAnexoNecessario())
            {
                return RedirectToAction(nameof(Erro));
            }

            var operacoesDeCredito = EnumHelper.ToViewModel<TipoDeOperacao>();
            var enquadramento = EnumHelper.ToViewModel<Enquadramento>();

            // Offers only loan types that are active, not deleted and have both an Enquadramento
            // and a FinalidadeDoTipoDeEmprestimo; Editar uses the same filter.
            var tiposDeEmprestimo = _context.TiposDeEmprestimo.AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido && q.Enquadramento != null && q.FinalidadeDoTipoDeEmprestimo != null)
                .OrderBy(q => q.Descricao)
                .Select(TipoDeEmprestimoResponse.Converter)
                .ToList();

            // Cultures are sorted on Favorito first, with the description breaking ties, and their
            // technologies are eager-loaded for the converter.
            var tiposDeCultura = _context.TiposDeCultura
                .Include(q => q.TecnologiasDoTipoDeCultura)
                .AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido)
                .OrderBy(q => q.Favorito)
                .ThenBy(q => q.Descricao)
                .Select(TipoDeCulturaResponse.Converter)
                .ToList();

            // The current user is loaded by id and checked with a null proposal, because no
            // proposal exists yet when creating.
            var propostaValidada = new PodeEditarProposta(_context.Usuarios.Find(Usuario.Id), null, _context).ValidateStopWhenError();

            if(propostaValidada.IsValid == false)
            {
                MensagemDeErro(propostaValidada.Message);

                return RedirectToAction(nameof(DashboardController.Index), "Dashboard");
            }

            // The model is an anonymous object, so the view binds to these property names;
            // renaming one breaks the view silently.
            return View(new
            {
                OperacoesDeCredito = operacoesDeCredito,
                Enquadramento = enquadramento,
                TiposDeEmprestimo = tiposDeEmprestimo,
                TiposDeCultura = tiposDeCultura,
            });
        }

        public ActionResult Editar(int id)
        {
            if(VerificarTiposDeAnexoNecessario())
            {
                return RedirectToAction(nameof(Erro));
            }

            // One eager-loaded query pulls the proposal with its associate, culture, technician,
            // payment capacity, registrations, guarantees, guarantors and attachments with their
            // analyses. Without tracking, this graph can be read but changes to it are never
            // saved.
            var proposta = _context.Propostas
                .AsNoTracking()
                .Include(q => q.Associado)
                .Include(q => q.TipoDeCultura)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TecnicoAgronomo.Usuario)
                .Include(q => q.PreAprovado)
                .Include(q => q.CapacidadeDePagamento.Movimentacoes)
                .Include(q => q.AnalisesTecnicaMatriculas.Select(atm => atm.Matricula.Oficio.Cidade))
                .Include(q => q.AnalisesTecnicaMatriculas.Select(atm => atm.Matricula.Cidade))
                .Include(q => q.Garantias.Select(g => g.Matricula.AnexosDaMatricula.Select(am => am.Anexo)))
                .Include(q => q.Avalistas)
                .Include(q => q.PropostaAnexos.Select(a => a.Anexo).Select(b => b.AnalisesSuregAnexo))
                .FirstOrDefault(q => q.Id == id);

            // An unknown id goes straight to the dashboard, with no error message.
            if(proposta == null)
            {
                return RedirecionarParaDashboard();
            }

            // Same permission check as Criar, but now against the loaded proposal; it runs before
            // the legacy-flow redirect.
            var propostaValidada = new PodeEditarProposta(_context.Usuarios.Find(Usuario.Id), proposta, _context).ValidateStopWhenError();

            if (propostaValidada.IsValid == false)
            {
                MensagemDeErro(propostaValidada.Message);

                return RedirectToAction(nameof(DashboardController.Index), "Dashboard");
            }

            // The raw entity goes to ViewBag as well as the converted model passed to View below.
            ViewBag.Proposta = proposta;

            // Proposals with FluxoNovo false are handed to the legacy PropostaController.Create,
            // so none of the lookups below are built for them.
            if (proposta != null && proposta.FluxoNovo == false)
            {
                return RedirectToAction(nameof(PropostaController.Create), "Proposta", new { id = proposta.Id });
            }

            var grauPadrao = _configuracoes.GrauMinimoDeJustificativaDaGarantia;

            var grausDeGarantia = new List<GrauResponse>();

            // Grades run from 0 to grauPadrao inclusive; a negative setting leaves the list empty.
            for (int i = 0; i <= grauPadrao; i++)
            {
                // With grauPadrao 3 this yields Ids 0 to 3 named "Outros", "1º", "2º", "3º", and
                // only 0 and 3 ask for a justification.
                grausDeGarantia.Add(new GrauResponse()
                {
                    Id = i,
                    Nome = i == 0 ? "Outros" : $"{i}º",
                    SolicitarJustificativa = i == 0 || i >= grauPadrao
                });
            }

            var novaProposta = NovaPropostaResponse.Converter(proposta);

            var passos = GerarPassos(proposta);
            var tipoAba = EnumHelper.ToViewModel<TipoDeOperacao>();
            var tipoDeRecurso = EnumHelper.ToViewModel<TipoDeRecurso>();
            // The technician dropdown is given the proposal's IdUnidadeAtendimento along with the
            // full technician set.
            var tecnicosAgronomos = TecnicoAgronomoHelper.ToDropdown(_context.TecnicosAgronomos, proposta.IdUnidadeAtendimento);
            var orcamento = EnumHelper.ToViewModel<TipoDeOrcamento>();
            var estimativaProdutiva = EnumHelper.ToViewModel<TipoDeTaxa>();
            var estimativaFisica = EnumHelper.ToViewModel<Periodicidade>();
            var situacaoDoSeguro = EnumHelper.ToViewModel<SituacaoDoSeguro>();
            var seguroTranquilidade = EnumHelper.ToViewModel<SeguroTranquilidadeFinanceira>();
            var enquadramento = EnumHelper.ToViewModel<Enquadramento>();
            var tiposDeEmprestimos = _context.TiposDeEmprestimo.AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido && q.Enquadramento != null && q.FinalidadeDoTipoDeEmprestimo != null)
                .OrderBy(q => q.Descricao)
                .Select(TipoDeEmprestimoResponse.Converter)
                .ToList();
            var tiposDeSolo = TipoDeSoloHelper.ToDropdown(_context.TiposDeSolo);
            var tiposDeAdDoSolo = TipoDeAdDoSoloHelper.ToDropdown(_context.TiposDeAdDoSolo);
            var tiposDeCultivar = TipoDeCultivarHelper.ToDropdown(_context.TiposDeCultivar);
            var tiposDeManejo = TipoDeManejoHelper.ToDropdown(_context.TiposDeManejo);
            var indexadoresDeJuros = IndexadorDeJurosHelper.ToDropdown(_context.IndexadoresDeJuros);
            var anexosNecessarios = AnexoNecessarioHelper.ConverterParaDicionarioDeTipo(_context.AnexosNecessarios);

            // Without ToList this projection stays a deferred query and runs only when the view
            // enumerates it.
            var tiposDeGarantia = _context.TiposDeGarantia.AsNoTracking()
                .Where(q => q.Ativo && !q.Excluido)
                .Select(q => new
                {
                    q.Id,
                    q.Descricao,
                    q.AcaoDaGarantia,
                    q.SolicitarGrau,
                    q.Reforco,
                })
                .OrderBy(q => q.Descricao);

            var categoriasDoAnexo = CategoriaDoAnexoHelper.ToDropdown(_context.CategoriasDoAnexo);
            var tipoDeMatricula = EnumHelper.ToViewModel<TipoDeMatricula>();
            var acoesDaGarantia = EnumHelper.ToViewModel<AcaoDaGarantia>();

            // Collects guarantors already used on any proposal of the same associate, skipping
            // those with no IdAssociado. Distinct compares all five fields, so one associate with
            // two different update dates appears twice.
            var avalistasExistentes = _context.Avalistas
                .Include(q => q.Proposta)
                .Where(q => q.Proposta.IdAssociado == proposta.IdAssociado && q.IdAssociado != null)
                .Select(q => new
                {
                    IdAssociado = q.IdAssociado,
                    ContaCorrente = q.ContaCorrente,
                    Nome = q.Nome,
                    Documento = q.Documento,
                    DataDeAtualizacaoDoCadastro = q.DataDeAtualizacaoDoCadastro
                })
                .Distinct()
                .OrderBy(q => q.Nome)
                .ToList();

            var tiposDeDocumento = EnumHelper.ToViewModel<TipoDeDocumento>();

            return View(new
            {
                Passos = passos,
                Proposta = novaProposta,
                TipoAba = tipoAba,
                TipoDeRecurso = tipoDeRecurso,
                TecnicosAgronomos = tecnicosAgronomos,
                OrcamentoCusteio = orcamento,
                EstimativaProdutivaCusteio = estimativaProdutiva,
                EstimativaFisicaInvestimento = estimativaFisica,
                SituacaoDoSeguro = situacaoDoSeguro,
                SeguroTranquilidade = seguroTranquilidade,
                Enquadramento = enquadramento,
                TiposDeEmprestimos = tiposDeEmprestimos,
                TiposDeSolo = tiposDeSolo,
                TiposDeAdDoSolo = tiposDeAdDoSolo,
                TiposDeCultivar = tiposDeCultivar,
                TiposDeManejo = tiposDeManejo,
                IndexadoresDeJuros = indexadoresDeJuros,
                TiposDeAnexosNecessarios = anexosNecessarios,
                TiposDeGarantias = tiposDeGarantia,
                AcoesDaGarantia = acoesDaGarantia,
                TipoDeMatricula = tipoDeMatricula,
                GrausDeGarantia = grausDeGarantia,
                AvalistasExistentes = avalistasExistentes,
                TipoDeDocumento = tiposDeDocumento,
                CategoriasDoAnexo = categoriasDoAnexo
            });
        }

        /// <summary>
        /// Builds the step map the view uses for navigation: the step list, names by value, a
        /// pending flag per step, and each step name mapped to its number.
        /// </summary>
        private static object GerarPassos(Proposta proposta)
        {
            // Attachment analyses in either of these statuses count as pending work for a step.
            var statusDePendencia = new StatusDoAnexo[]
            {
                StatusDoAnexo.CompraListada,
                StatusDoAnexo.RefazerSolicitado
            };

            // Keeps only analysis entries whose IdAnaliseSureg equals the proposal's Id and whose
            // status is in statusDePendencia.
            var anexosComPendencia = PropostaHelper.Anexos(proposta)
                .SelectMany(q => q.AnalisesSuregAnexo)
                .Where(q => q.IdAnaliseSureg == proposta.Id && statusDePendencia.Contains(q.Status))
                .ToList();

            // enums
            var tipo = typeof(PassoDaNovaProposta);

            // Holds the keys "enums", "names" and "possuiPendencias", plus one key per
            // PassoDaNovaProposta member name.
            var passos = new Dictionary<string, object>();
            var enums = new List<dynamic>();
            var enums2 = new Dictionary<int, string>();
            var possuiPendencias = new Dictionary<int, bool>();

            // Each member adds to two dictionaries keyed by its integer value, and Dictionary.Add
            // throws on a repeated key, so step values must stay distinct.
            foreach (var value in Enum.GetValues(tipo))
            {
                var valor = (int)value;
                var nome = EnumHelper.DisplayName((Enum)value);

                enums.Add(new
                {
                    Value = valor,
                    Name = value.ToString(),
                    DisplayName = nome,
                });

                enums2.Add((int)value, nome);

                // The pending flag for each step is derived only from the filtered
                // anexosComPendencia list.
                var possuiPendencia = AnaliseSuregHelper.PassoPossuiPendencia(anexosComPendencia, (PassoDaNovaProposta)value);

                possuiPendencias.Add(valor, possuiPendencia);
            }

            passos.Add("enums", enums.ToArray());
            passos.Add("names", enums2);
            passos.Add("possuiPendencias", possuiPendencias);

            // Member names become keys in the same dictionary, so a step named "enums", "names" or
            // "possuiPendencias" would make Add throw.
            foreach (var value in Enum.GetValues(tipo))
            {
                passos.Add(value.ToString(), (int)value);
            }

            return passos;
        }

        /// <summary>
        /// The target of both redirects: it lists the attachment types still missing and whether
        /// any credit line is usable.
        /// </summary>
        public ActionResult Erro()
        {
            // Only configured attachments that have a Tipo and a LocalUso of 1 or 2 count as
            // covering a type.
            var anexosNecessarios = _context.AnexosNecessarios
                .Where(q => q.Tipo != null && ((int)q.LocalUso == 1 || (int)q.LocalUso == 2));
            // Every TipoDeAnexoNecessario value with no matching configured attachment is listed
            // as missing.
            var tiposDeAnexosNecessarios = Enum.GetValues(typeof(TipoDeAnexoNecessario))
                .Cast<TipoDeAnexoNecessario>()
                .Where(q => !anexosNecessarios.Any(a => a.Tipo == q))
                .ToList();

            ViewBag.TiposDeAnexoNecessario = tiposDeAnexosNecessarios;

            // A credit line is missing when no loan type has both Enquadramento and
            // FinalidadeDoTipoDeEmprestimo set. Active and deleted flags are not checked here.
            var faltaLinhaDeCredito = !_context.TiposDeEmprestimo
                .Where(q => q.Enquadramento != null && q.FinalidadeDoTipoDeEmprestimo != null)
                .Any();

            ViewBag.FaltaLinhaDeCredito = faltaLinhaDeCredito;

            return View();
        }

        /// <summary>
        /// Returns true when setup is incomplete, using the same two conditions as Erro. Keep both
        /// in step so the error page explains each redirect.
        /// </summary>
        private bool VerificarTiposDeAnexoNecessario()
        {
            var anexosNecessarios = _context.AnexosNecessarios
                .Where(q => q.Tipo != null && ((int)q.LocalUso == 1 || (int)q.LocalUso == 2));
            var tiposDeAnexosNecessarios = Enum.GetValues(typeof(TipoDeAnexoNecessario)).Cast<TipoDeAnexoNecessario>()
                .Any(q => !anexosNecessarios.Any(a => a.Tipo == q));

            var faltaLinhaDeCredito = !_context.TiposDeEmprestimo
                .Where(q => q.Enquadramento != null && q.FinalidadeDoTipoDeEmprestimo != null)
                .Any();

            // Either a single uncovered attachment type or the lack of any qualifying loan type is
            // enough to block both forms.
            return (tiposDeAnexosNecessarios || faltaLinhaDeCredito);
        }
    }
}
