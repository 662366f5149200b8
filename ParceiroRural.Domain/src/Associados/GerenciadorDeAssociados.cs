/*
 * Answers whether a document has a row in the context's
 * AssociadosUtilizouInsumosMelririoMundoAtual set, matching on Documento equality. The result is
 * false when no row matches.
 */
using System.Linq;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Associados
{
    class GerenciadorDeAssociados : IGerenciadorDeAssociados
    {
        private readonly IParceiroRuralContext _context;

        public GerenciadorDeAssociados(IParceiroRuralContext context)
            => _context = context;

        public bool VerificarSeUtilizouInsumosMelririo(string documento)
        {
            var utilizou = _context
                .AssociadosUtilizouInsumosMelririoMundoAtual
                .Any(c => c.Documento == documento);

            return utilizou;
        }
    }
}
