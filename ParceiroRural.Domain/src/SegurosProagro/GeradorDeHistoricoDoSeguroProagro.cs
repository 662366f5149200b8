/*
 * Saves a versioned snapshot of an insurance claim for one table and, for some tables, copies the
 * claim's current attachments into new attachment rows. GerarAsync stores the claim and table in
 * fields through Iniciar. It then opens one transaction that first writes the history row and then
 * copies the attachments. ObterDados and ObterLocalDeUso read the table field to decide what gets
 * written. Each call overwrites those fields, so one instance handles one call at a time.
 */
using System.Linq;
using System.Data.Entity.Migrations;
using System.Threading.Tasks;
using System.Transactions;
using Newtonsoft.Json;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.SegurosProagro
{
    class GeradorDeHistoricoDoSeguroProagro : IGeradorDeHistoricoDoSeguroProagro
    {
        private readonly IParceiroRuralContext _context;


        /// <summary>
        /// Set by Iniciar and read by GerarHistorico, ObterDados and ObterLocalDeUso. They stay
        /// valid only for the current GerarAsync call.
        /// </summary>
        private SeguroProagro _seguroProagro;
        private TabelaDoSeguroProagro _tabela;


        public GeradorDeHistoricoDoSeguroProagro(IParceiroRuralContext context)
        {
            _context = context;
        }


        public async Task GerarAsync(SeguroProagro seguroProagro, TabelaDoSeguroProagro tabela)
        {
            Iniciar(seguroProagro, tabela);

            // Async flow lets the ambient transaction follow the awaits in
            // GerarHistoricoDosAnexosAsync. If Complete is not reached, disposing the scope rolls
            // back both the history row and the attachment copies.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                GerarHistorico();
                await GerarHistoricoDosAnexosAsync(seguroProagro);
                scope.Complete();
            }
        }


        private void Iniciar(SeguroProagro seguroProagro, TabelaDoSeguroProagro tabela)
        {
            _tabela = tabela;
            _seguroProagro = seguroProagro;
        }


        private void GerarHistorico()
        {
            // The query is narrowed to this claim's history rows. ProximaVersao is given the table
            // and derives the version number for the new snapshot from those rows.
            var versao = _context.HistoricosDoSeguroProagro
                .Where(q => q.IdSeguroProagro == _seguroProagro.IdProposta)
                .ProximaVersao(_tabela);
            // For tables that ObterDados does not map, the snapshot is stored with an empty Dados
            // string.
            var dados = ObterDados();
            var historico = new HistoricoDoSeguroProagro
            {
                IdSeguroProagro = _seguroProagro.IdProposta,
                Versao = versao,
                Data = System.DateTime.Now,
                Tabela = _tabela,
                Dados = dados,
            };

            _context.HistoricosDoSeguroProagro.AddOrUpdate(historico);
            _context.SaveChanges();
        }


        /// <summary>
        /// Only attachments not yet flagged Historico and whose LocalDeUso matches the table are
        /// copied. Each original is flagged Historico so a later run skips it. Its copy is a new
        /// Anexo with its own Arquivo holding the same bytes. The new link row gets the next
        /// version: a source at Versao 2 yields a link at Versao 3.
        /// </summary>
        private async Task GerarHistoricoDosAnexosAsync(SeguroProagro seguroProagro)
        {
            var localDeUso = ObterLocalDeUso();
            // Tables without a usage location skip copying but still reach the final
            // SaveChangesAsync.
            if (localDeUso.HasValue)
            {
                var anexosDoSeguroProagro = seguroProagro.AnexosDoSeguroProagro.Where(q => !q.Historico && q.LocalDeUso == localDeUso).ToList();

                foreach (var anexoDoSeguroProagro in anexosDoSeguroProagro)
                {
                    anexoDoSeguroProagro.Historico = true;

                    // The file bytes must be loaded before Binario is read in the copy below. When
                    // the source has no Arquivo, the copy still gets an Arquivo object, with a
                    // null Binario.
                    if (anexoDoSeguroProagro.Anexo.Arquivo != null)
                        await ArquivoDeReferenciaHelper.CarregarAsync(anexoDoSeguroProagro.Anexo.Arquivo);

                    var anexo = new Anexo
                    {
                        IdAnexoNecessario = anexoDoSeguroProagro.Anexo.IdAnexoNecessario,
                        IdAssociado = anexoDoSeguroProagro.Anexo.IdAssociado,
                        IdTecnicoAgronomo = anexoDoSeguroProagro.Anexo.IdTecnicoAgronomo,
                        NomeArquivo = anexoDoSeguroProagro.Anexo.NomeArquivo,
                        ContentType = anexoDoSeguroProagro.Anexo.ContentType,
                        DataCriacao = anexoDoSeguroProagro.Anexo.DataCriacao,
                        DataVencimento = anexoDoSeguroProagro.Anexo.DataVencimento,
                        Arquivo = new Arquivos.Arquivo { Binario = anexoDoSeguroProagro.Anexo.Arquivo?.Binario }
                    };

                    _context.Anexos.Add(anexo);
                    // This save gives the new Anexo its Id, which both the upload and the new link
                    // row depend on.
                    await _context.SaveChangesAsync();

                    // The upload runs only when the source had a file to copy.
                    if (anexoDoSeguroProagro.Anexo.Arquivo != null)
                        await ArquivoDeReferenciaHelper.UploadAsync(anexo.Arquivo);

                    var anexoDoSeguroProagroNovo = new AnexoDoSeguroProagro
                    {
                        IdAnexo = anexo.Id,
                        IdSeguroProagro = anexoDoSeguroProagro.IdSeguroProagro,
                        Versao = anexoDoSeguroProagro.Versao + 1,
                        LocalDeUso = localDeUso.Value,
                    };

                    _context.AnexosDoSeguroProagro.Add(anexoDoSeguroProagroNovo);
                }
            }

            // Persists the Historico flags and the new link rows added in the loop. On the
            // no-location path it saves whatever the context already tracks.
            await _context.SaveChangesAsync();
        }


        /// <summary>
        /// Maps two tables to the attachment usage location whose files are archived with that
        /// snapshot. Every other table returns null, which turns off attachment copying.
        /// </summary>
        private AnexosNecessarios.Enums.LocalDeUso? ObterLocalDeUso()
        {
            switch (_tabela)
            {

                case TabelaDoSeguroProagro.SeguroProagro:
                    return AnexosNecessarios.Enums.LocalDeUso.EntregaAnexosSolicitacaoProagroAreaTecnica;
                case TabelaDoSeguroProagro.AguardandoDocumentacaoParaEnvioAGop:
                    return AnexosNecessarios.Enums.LocalDeUso.ProagroLaudoAssinado;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Serializes the view model that matches the table. When SeguroProagroAcionado is null,
        /// Json.NET serializes it as the text "null". Unmapped tables give an empty string.
        /// </summary>
        private string ObterDados()
        {
            switch (_tabela)
            {
                case TabelaDoSeguroProagro.SeguroProagro:
                    return JsonConvert.SerializeObject(_seguroProagro.ToViewModel());
                case TabelaDoSeguroProagro.SeguroProagroAcionado:
                    return JsonConvert.SerializeObject(_seguroProagro.SeguroProagroAcionado?.ToViewModel());
                default:
                    return string.Empty;
            }
        }
    }
}
