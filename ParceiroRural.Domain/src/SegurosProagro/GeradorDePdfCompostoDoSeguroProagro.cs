/*
 * Builds one merged PDF from a claim's attachments plus its proposal's technical-analysis
 * attachments, and records who printed it first. Gerar loads the claim by IdProposta, collects and
 * merges the eligible files, and only then stamps the print date and user. If building the file
 * fails, nothing is stamped.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.SegurosProagro.Enums;
using System.Linq;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.SegurosProagro
{
    sealed class GeradorDePdfCompostoDoSeguroProagro : IGeradorDePdfCompostoDoSeguroProagro
    {
        private readonly IParceiroRuralContext _context;


        private SeguroProagro _seguroProagro;
        private int _idUsuario;


        public GeradorDePdfCompostoDoSeguroProagro(IParceiroRuralContext context)
        {
            _context = context;
        }


        public async Task<byte[]> Gerar(int id, int idUsuario)
        {
            _idUsuario = idUsuario;
            // First throws when no claim has this IdProposta.
            _seguroProagro = _context.SegurosProagro.First(q => q.IdProposta == id);
            var arquivo = await GerarArquivo();
            MarcarComoImpresso();
            return arquivo;
        }


        private async Task<byte[]> GerarArquivo()
        {
            var anexos = _seguroProagro.AnexosDoSeguroProagro.Select(q => q.Anexo).ToList();

            // Union drops attachments already present in the claim's own list before the
            // technical-analysis attachments are appended.
            if (_seguroProagro.Proposta.AnaliseTecnica != null)
                anexos = anexos.Union(_seguroProagro.Proposta.AnaliseTecnica.AnalisesTecnicaAnexo.Select(q => q.Anexo)).ToList();

            // Keeps only attachments whose required-attachment type is flagged both for the
            // composed PDF and as mandatory, and that have a file. The list order is the page
            // order passed to Merge.
            var arquivos = anexos
                .Where(q => q.AnexoNecessario.DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro && q.AnexoNecessario.ObrigatorioPdf && q.Arquivo != null)
                .Distinct()
                .Select(q => q.Arquivo)
                .ToList();

            // The file bytes are loaded here so that Binario is filled before merging.
            await GerenciamentoDeArquivo.ArquivoDeReferenciaHelper.CarregarAsync(arquivos);
            return arquivos.Select(a => a.Binario).ToList().Merge();
        }


        /// <summary>
        /// Only the first print is recorded. Once DataDaImpressaoDaCop has a value, later calls
        /// return without changing the date or the user.
        /// </summary>
        private void MarcarComoImpresso()
        {
            if (_seguroProagro.DataDaImpressaoDaCop.HasValue)
                return;

            _seguroProagro.DataDaImpressaoDaCop = System.DateTime.Now;
            _seguroProagro.IdColaboradorQueImprimiuACop = _idUsuario;
            _context.SaveChanges();
        }
    }
}
