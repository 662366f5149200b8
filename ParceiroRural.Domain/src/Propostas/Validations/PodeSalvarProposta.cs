/*
 * Collects the rules for saving a proposal. The creator rules and the editing rule always apply,
 * and the remaining rules depend on the analysis code and the loan type.
 */
using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeSalvarProposta : Validator
    {
        public PodeSalvarProposta(Usuario usuario, Proposta proposta)
        {
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new UsuarioDeveSerCriadorDePropostas(usuario));
            Add(new PropostaDeveEstarEmEdicao(proposta));
            Add(new PropostaUsuarioDeveSerCriador(proposta, usuario));

            // When CodigoNoAnalise has a value, the method returns here, so only the four rules
            // above are added. Unit, value, crop and Serasa checks are skipped.
            if (proposta.CodigoNoAnalise.HasValue)
            {
                return;
            }

            Add(new PropostaUsuarioDeveSerDaMesmaUnidadeDoAssociado(proposta, usuario));

            // When the loan type is CedulaDeProdutorRural, the value-above-zero rule is not added,
            // so a zero value is accepted.
            if (!proposta.TipoDeEmprestimo.CedulaDeProdutorRural)
            {
                Add(new PropostaDeveTerValorMaiorQueZero(proposta));
            }

            Add(new PropostaDeveTerUnidadeDeMedidaSeTiverCultura(proposta));
            Add(new PropostaDeveTerValorInformadoValidoParaCalculoDaCultura(proposta));

            Add(new PropostaDeveTerJustificativaSeTiverSerasa(proposta));
        }

    }
}
