using IronBug.Helpers;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels.PendenciasDeAnexo;
using System;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Anexos;

namespace DraleVel.Controllers
{
    public sealed class PendenciaDeAnexoController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public PendenciaDeAnexoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index(int id)
        {
            var proposta = _context.Propostas.Include(q => q.PropostaAnexos.Select(pa => pa.Anexo))
                .Include(q => q.AnaliseSureg.AnalisesSuregAnexo.Select(asa => asa.Anexo))
                .Include(q => q.AnaliseTecnica.AnalisesTecnicaAnexo.Select(ata => ata.Anexo))
                .Include(q => q.Revendas.Select(r => r.RevendasAnexo.Select(ra => ra.Anexo)))
                .AsNoTracking()
                .FirstOrDefault(q => q.Id == id);

            if (proposta == null)
                return RedirecionarParaDashboard();

            var locaisDeUso = EnumHelper.ToViewModel<LocalDeUso>();
            var tiposDePendencia = _context.TiposDePendencia.AsNoTracking().ToDropdown();
            var pendencias = _context.PendenciasDoAnexo.AsNoTracking()
                .Where(q => q.IdProposta == id)
                .ToList().Select(q => (object)q.ToViewModel());

            var anexosNecessarios = _context.AnexosNecessarios.Where(q => q.Ativo && !q.Excluido)
                .OrderBy(q => q.Ordem).AsNoTracking()
                .Select(q => new AnexoNecessarioResponse()
                {
                    Id = q.Id,
                    LocalUso = q.LocalUso,
                    Descricao = q.Descricao
                }).ToList();

            var anexosDaProposta = proposta.Anexos().Union(proposta.PendenciasDeAnexos.Select(q => q.Anexo))
                .Distinct(new AnexoDoAssociadoEqualityComparer()).ToList();

            foreach (var anexoNecessario in anexosNecessarios)
                anexoNecessario.Anexos =
                    anexosDaProposta.Where(q => q.IdAnexoNecessario == anexoNecessario.Id)
                        .Select(q => new AnexoNecessarioResponse.AnexoResponse()
                        {
                            Id = q.Id,
                            IdAnexoNecessario = q.IdAnexoNecessario,
                            NomeArquivo = q.NomeArquivo
                        }).ToArray();

            anexosNecessarios = anexosNecessarios.Where(q => q.Anexos.Any()).ToList();

            ViewBag.Json = new { Id = proposta.Id, LocaisDeUso = (object)locaisDeUso, TiposDePendencia = (object)tiposDePendencia, Pendencias = pendencias, AnexosNecessarios = anexosNecessarios };

            return View(proposta);
        }

        public ActionResult Unidade(int id)
        {
            var proposta = _context.Propostas.Include(q => q.PropostaAnexos.Select(pa => pa.Anexo))
               .Include(q => q.PropostaAnexos.Select(pa => pa.Anexo.AnexoNecessario))
               .Include(q => q.AnaliseSureg.AnalisesSuregAnexo.Select(asa => asa.Anexo))
               .Include(q => q.AnaliseTecnica.AnalisesTecnicaAnexo.Select(ata => ata.Anexo))
               .Include(q => q.Revendas.Select(r => r.RevendasAnexo.Select(ra => ra.Anexo)))
               .AsNoTracking()
               .FirstOrDefault(p => p.Id == id);

            if (proposta == null)
                return RedirecionarParaDashboard();

            if (!PodeEfetuarAnaliseDosAnexosPendentes(proposta))
            {
                var ultimoHistorico = _context.Historicos
                    .Where(q => q.IdProposta == id)
                    .OrderByDescending(q => q.Data)
                    .FirstOrDefault(q => q.Status == (int)AcaoDaProposta.AnexosSaoamentePendentesPorAusenciaDePendencias);

                if (ultimoHistorico == null)
                {
                    _context.Historicos.Add(new Historico()
                    {
                        IdProposta = proposta.Id,
                        Data = DateTime.Now,
                        IdUsuario = Usuario.Id,
                        AcaoDaProposta = AcaoDaProposta.AnexosSaoamentePendentesPorAusenciaDePendencias
                    });

                    _context.SaveChanges();
                }

                MensagemDeErro("Não existem mais itens para anexar!");

                return RedirectToAction("Index", "Dashboard");
            }

            var pendencias = _context.PendenciasDoAnexo.AsNoTracking().Include(q => q.Anexo.AnexoNecessario)
                .Where(q => q.IdProposta == id && q.Status == StatusAnexoPendencia.SemAnexo).ToList().Select(q => new
                {
                    q.Id,
                    q.IdProposta,
                    q.IdAnexo,
                    q.IdColaboradorMarcouComoPendencia,
                    q.IdUsuarioAnexou,
                    q.IdTipoPendencia,
                    q.Status,
                    q.DataMarcadoComoPendencia,
                    q.DataAnexado,
                    q.DataFinalizado,
                    q.Motivo,
                    AnexoNecessario = new AnexoNecessarioResponse()
                    {
                        Id = q.Id,
                        LocalUso = q.Anexo.AnexoNecessario.LocalUso,
                        Descricao = q.Anexo.AnexoNecessario.Descricao,
                        NomeDoArquivo = q.Anexo.NomeArquivo,
                        ObrigatorioPdf = q.Anexo.AnexoNecessario.ObrigatorioPdf
                    }
                }).Select(p => new PendenciaDeAnexoResponse
                {
                    LocalDeUso = LocalDeUso.Outros,
                    AnexosNecessarios = new[]
                    {
                        new PendenciaDeAnexoResponse.AnexoNecessario()
                        {
                            Id = p.AnexoNecessario.Id,
                            IdAnexo = p.IdAnexo,
                            Motivo = p.Motivo,
                            LocalDeUso = p.AnexoNecessario.LocalUso.DisplayName(),
                            NomeDoArquivo = p.AnexoNecessario.NomeDoArquivo,
                            Descricao = p.AnexoNecessario.Descricao,
                            ObrigatorioPdf = p.AnexoNecessario.ObrigatorioPdf
                        }
                    }
                })
                .SelectMany(p => p.AnexosNecessarios).ToList();
                
            var locaisDeUsoComPendencias = pendencias.GroupBy(anexo => anexo.LocalDeUso)
                .Select(group => new { LocalDeUso = group.Key, Anexos = @group.ToList() })
                .ToList();

            var locaisDeUso = EnumHelper.ToViewModel<LocalDeUso>();


            ViewBag.Json = new
            {
                IdProposta = proposta.Id,
                PendenciasPorLocalDeUso = locaisDeUsoComPendencias,
                LocaisDeUso = locaisDeUso,
                Pendencias = pendencias
            };

            return View(proposta);
        }

        private bool PodeEfetuarAnaliseDosAnexosPendentes(Proposta proposta)
        {
            if (Usuario.ETecnico)
                return false;

            var statusPermitidos = StatusDaPropostaAgrupado.KitLiberado.
                Union(StatusDaPropostaAgrupado.KitConcluido).
                Union(StatusDaPropostaAgrupado.FluxoDossie).
                Union(StatusDaPropostaAgrupado.DossieBndes).ToArray();

            var statusDaPropostaEhValido = !proposta.DataCancelado.HasValue && statusPermitidos.Contains(proposta.Status);
            var temPendenciasParaResolver = proposta.PendenciasDeAnexos.Where(q => q.Anexo.AnexoNecessario != null && q.Anexo.AnexoNecessario.Ativo).Any(p => p.Status == StatusAnexoPendencia.SemAnexo);

            if (!statusDaPropostaEhValido || !temPendenciasParaResolver)
                return false;

            return Usuario.EColaborador && (Usuario.ECriadorProposta || Usuario.EGerente) && Usuario.IdsDasUnidades.Contains(proposta.IdUnidadeAtendimento);
        }
    }
}
