/*
 * Gathers the checks a retailer pre-proposal must pass before it is sent to the head office: it
 * exists, its status is Filial or FilialDevolvidoPelaMatriz, the user created it, every required
 * attachment is present and no SUREG analysis blocks it.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas.Enums;
using ParceiroRural.Domain.Lojistas.Validations.Specifications;

namespace ParceiroRural.Domain.Lojistas.Validations
{
    public sealed class LojistaPodeEncaminharParaMatriz : Validator
    {
        public LojistaPodeEncaminharParaMatriz(IParceiroRuralContext context, PrePropostaDoLojista prePropostaDoLojista,
            Usuario usuario)
        {
            Add(new PrePropostaDoLojistaDeveExistir(prePropostaDoLojista));
            // With a null description, the error names only Filial, even though both statuses are
            // accepted.
            Add(new PrePropostaDoLojistaDeveEstarNoStatus(prePropostaDoLojista, null,
                StatusDaPrePropostaDoLojista.Filial, StatusDaPrePropostaDoLojista.FilialDevolvidoPelaMatriz));
            Add(new UsuarioDeveSerOLojistaCriador(prePropostaDoLojista, usuario));
            Add(new PreencheuTodosAnexosObrigatorios(context, prePropostaDoLojista));
            Add(new PrePropostaDoLojistaDeveEstarSemPendenciasDaSureg(prePropostaDoLojista));
        }
    }
}
