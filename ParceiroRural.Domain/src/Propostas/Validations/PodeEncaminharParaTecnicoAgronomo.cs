/*
 * Collects the rules for sending a proposal in editing to the agronomist. The creator must be a
 * collaborator, and the proposal needs a positive value, a printed request and payment capacity.
 * It also needs a defined technician, no skipped technician phase, a crop where required, valid
 * attachments and a valid rural producer certificate. Unlike the other forwarding validators, it
 * never branches.
 */
using IronBug.DomainValidation;
using IronBug.DomainValidation.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Propostas.Validations
{
    public sealed class PodeEncaminharParaTecnicoAgronomo : Validator
    {
        public PodeEncaminharParaTecnicoAgronomo(Proposta proposta, Usuario usuario, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento, IListadorDeAnexos listadorDeAnexos, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios)
        {
            Add(new PropostaDeveExistir(proposta));
            Add(new UsuarioDeveSerColaboradorParaAcessar(usuario));
            Add(new PropostaUsuarioDeveSerCriador(proposta, usuario));
            Add(new PropostaDeveEstarEmEdicao(proposta));
            Add(new PropostaDeveTerValorMaiorQueZero(proposta));
            Add(new PropostaDeveTerImprimidoSolicitacao(proposta));
            Add(new PropostaDeveTerCapacidadeDePagamento(proposta, fabricaDeVerificadorDeCapacidadeDePagamento));
            Add(new PropostaDeveTerTecnicoDefinido(proposta));
            // This is checked together with the technician rule above, so the technician phase may
            // not be bypassed.
            Add(new PropostaNaoDevePularFaseDoTecnico(proposta));
            Add(new PropostaDeveTerCulturaSeObrigatorio(proposta));
            Add(new AnexosDaPropostaDevemSerValidos(proposta, listadorDeAnexos, listadorDeAnexosNecessarios));
            Add(new CedulaDoProdutorRuralDeveSerValida(proposta));
        }
    }
}
