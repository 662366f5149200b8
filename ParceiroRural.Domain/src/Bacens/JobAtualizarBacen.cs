/*
 * Refreshes stored Bacen figures for a proponent and everyone sharing an economic group with it.
 * ObterDocumentoDosAssociados expands the proponent's document to a distinct list of documents,
 * each is queried on the external service, and the reply is copied onto an existing or new Bacen.
 * All changes go out in one SaveChanges at the end, and documents with a null reply are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Integracoes;
using ParceiroRural.Domain.MundoAtual;

namespace ParceiroRural.Domain.Bacens
{
    public sealed class JobAtualizarBacen : IJobAtualizarBacen
    {
        private IParceiroRuralContext _context;
        private IBelterelSydaviaService _service;

        public JobAtualizarBacen(IParceiroRuralContext context, IBelterelSydaviaService service)
        {
            _context = context;
            _service = service;
        }

        public async Task AtualizarAsync(string documentoDoProponente)
        {
            var documentos = ObterDocumentoDosAssociados(documentoDoProponente);
            // Deferred query: ObterOuCriarBacen runs it again with a document filter on every loop
            // pass.
            var bacensDoBanco = _context.Bacens.Where(q => documentos.Contains(q.Documento));

            foreach (var documento in documentos)
            {
                var bacen = await _service.ConsultarBacen(documento);
                if (bacen is null)
                    continue;

                var bacenCadastrado = ObterOuCriarBacen(bacensDoBanco, documento);
                AtualizarValores(bacenCadastrado, bacen);
                // A Bacen made by ObterOuCriarBacen still has Id 0, which marks it as new so only
                // it is added to the context.
                if (bacenCadastrado.Id == 0) _context.Bacens.Add(bacenCadastrado);
            }

            _context.SaveChanges();
        }

        private List<string> ObterDocumentoDosAssociados(string documento)
        {
            // One document may belong to several associates, giving several accounts and thus
            // several groups.
            var contasCorrentes = _context.Associados.Where(q => q.Documento == documento).Select(q => q.ContaCorrente).ToList();
            var contasCorrentesDosParticipantesDoGrupo = _context
                .GruposEconomicosAssociado
                .Where(q => contasCorrentes.Contains(q.ContaCorrente)).Select(q => q.GrupoEconomico)
                .SelectMany(q => q.AssociadosDoGrupoEconomico)
                .Select(q => q.ContaCorrente)
                .ToList();

            var documentos = _context.Associados
                .Where(q => contasCorrentesDosParticipantesDoGrupo.Contains(q.ContaCorrente))
                .Select(q => q.Documento).ToList();

            // The proponent's own document is added in case it belongs to no group; Distinct drops
            // it again when the group already included it.
            documentos.Add(documento);
            return documentos.Distinct().ToList();
        }

        private static Bacen ObterOuCriarBacen(IQueryable<Bacen> bacensDoBanco, string documento)
        {
            var bacen = bacensDoBanco.FirstOrDefault(q => q.Documento == documento);
            if (bacen is null)
            {
                bacen = new Bacen();
                bacen.Documento = documento;
            }
            return bacen;
        }

        private static void AtualizarValores(Bacen bacenDoBanco, Integracoes.DadosDoBacenResponse bacenAtual)
        {
            bacenDoBanco.BacenTotal = bacenAtual.ValorBacenCusteioTotal;
            bacenDoBanco.BacenCusteioAte360 = bacenAtual.ValorBacenCusteioAte360dias;
            bacenDoBanco.BacenAcimaDe360 = bacenAtual.ValorBacenCusteioAcima360dias;
            bacenDoBanco.DataDeAtualizacao = System.DateTime.Now;
        }
    }
}
