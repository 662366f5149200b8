using ParceiroRural.Domain;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.PendenciasDeAnexo;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.PendenciasDeAnexo;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;
using IronBug.Helpers;
using ParceiroRural.Domain.GerenciamentoDeArquivo;

namespace DraleVel.Api
{
    [RoutePrefix("api/PendenciasDeAnexos")]
    public sealed class PendenciasDeAnexosController : BaseApiController
    {
        private readonly ISalvadorDePendenciaDeAnexo _salvador;
        private readonly IParceiroRuralContext _context;
        public PendenciasDeAnexosController(ISalvadorDePendenciaDeAnexo salvador, IParceiroRuralContext context)
        {
            _salvador = salvador;
            _context = context;
        }

        [HttpPost, Route()]
        public IHttpActionResult Save([FromBody] PendenciasDeAnexosViewModel viewModel)
        {
            var idUsuario = Usuario.Id;
            var pendencias = new List<PendenciaAnexo>();

            foreach (var pendenciaDeAnexo in viewModel.Pendencias)
            {
                pendencias.Add(new PendenciaAnexo
                {
                    Id = pendenciaDeAnexo.Id,
                    IdProposta = pendenciaDeAnexo.IdProposta,
                    IdAnexo = pendenciaDeAnexo.IdAnexo,
                    IdColaboradorMarcouComoPendencia = pendenciaDeAnexo.IdColaboradorMarcouComoPendencia,
                    IdUsuarioAnexou = pendenciaDeAnexo.IdUsuarioAnexou,
                    IdTipoPendencia = pendenciaDeAnexo.IdTipoPendencia,
                    Status = pendenciaDeAnexo.Status,
                    DataMarcadoComoPendencia = pendenciaDeAnexo.DataMarcadoComoPendencia,
                    DataAnexado = pendenciaDeAnexo.DataAnexado,
                    DataFinalizado = pendenciaDeAnexo.DataFinalizado,
                    Motivo = pendenciaDeAnexo.Motivo,
                    Prazo = pendenciaDeAnexo.Prazo
                });
            }

            _salvador.Salvar(pendencias, viewModel.IdProposta, idUsuario);
            var proposta = _context.Propostas.First(q => q.Id == viewModel.IdProposta);
            if (proposta.PendenciasDeAnexos.Any(q => q.DataFinalizado == null))
            {
                var ultimoHistorico = proposta.Historicos.OrderByDescending(q => q.Data).FirstOrDefault();

                if (ultimoHistorico != null && ultimoHistorico.Status != (int)AcaoDaProposta.PropostaMarcadaComoPendenteDeAnexo)
                {
                    _context.Historicos.Add(new ParceiroRural.Domain.Historicos.Historico
                    {
                        IdProposta = viewModel.IdProposta,
                        Data = DateTime.Now,
                        IdUsuario = Usuario.Id,
                        AcaoDaProposta = AcaoDaProposta.PropostaMarcadaComoPendenteDeAnexo
                    });
                    _context.SaveChanges();
                }
            }
            return Success("Pendência de anexo salvo com sucesso");
        }

        [HttpGet, Route("ListarPorProposta/{idProposta}")]
        public IHttpActionResult ListarPorProposta(int idProposta)
        {
            var pendenciasDoAnexo = _context.PendenciasDoAnexo.AsNoTracking().Where(q => q.IdProposta == idProposta);
            return Success(pendenciasDoAnexo.Select(q => new {
                q.Id, q.IdProposta, q.IdAnexo, q.IdColaboradorMarcouComoPendencia, q.IdUsuarioAnexou, q.IdTipoPendencia, q.Status, q.DataMarcadoComoPendencia, q.DataAnexado, q.DataFinalizado, q.Motivo, q.Prazo
            }));
        }


        [HttpPost, Route("~/api/PendenciasDeAnexos/SalvarAnexoNecessario")]
        public async Task<IHttpActionResult> SalvarAnexoNecessario(List<AnexoNecessarioRequest> anexos)
        {
            var hoje = DateTimeHelper.HorarioDeBrasilia(DateTime.Now);

            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                var idsDosAnexos = anexos.Select(q => q.Id);
                var pendenciasDoAnexoDoBanco = _context.PendenciasDoAnexo
                    .Include(q => q.Anexo)
                    .Include(q => q.Anexo.Arquivo)
                    .Include(q => q.Anexo)
                    .Include(q => q.Anexo.AnexoNecessario)
                    .Where(q => idsDosAnexos.Contains(q.Id));

                foreach (var anexo in anexos)
                {
                    var pendenciaCorrigida = pendenciasDoAnexoDoBanco.FirstOrDefault(q => q.Id == anexo.Id);
                    if (pendenciaCorrigida != null)
                    {
                        pendenciaCorrigida.Id = anexo.Id;
                        pendenciaCorrigida.IdUsuarioAnexou = Usuario.Id;
                        pendenciaCorrigida.DataAnexado = hoje;
                        pendenciaCorrigida.Status = StatusAnexoPendencia.NaoAnalisado;

                        pendenciaCorrigida.Anexo.ContentType = anexo.ContentType;
                        pendenciaCorrigida.Anexo.NomeArquivo = anexo.NomeDoArquivo;
                        pendenciaCorrigida.Anexo.DataCriacao = hoje;
                        pendenciaCorrigida.Anexo.Arquivo = pendenciaCorrigida.Anexo.Arquivo ?? new ParceiroRural.Domain.Arquivos.Arquivo
                        {
                            IdAnexo = pendenciaCorrigida.IdAnexo,
                            Anexo = pendenciaCorrigida.Anexo,
                        };

                        pendenciaCorrigida.Anexo.Arquivo.Binario = Convert.FromBase64String(anexo.Base64);
                        await ArquivoDeReferenciaHelper.UploadAsync(pendenciaCorrigida.Anexo.Arquivo);
                        _context.PendenciasDoAnexo.AddOrUpdate(pendenciaCorrigida);
                        await _context.SaveChangesAsync();
                    }
                }

                scope.Complete();
            }

            return Success("Pendência salva com sucesso");
        }
    }
}
