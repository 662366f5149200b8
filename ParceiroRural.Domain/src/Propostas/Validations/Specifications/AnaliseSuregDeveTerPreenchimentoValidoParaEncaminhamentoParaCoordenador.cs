/*
 * Allows forwarding a proposal to the coordinator only when the Sureg analysis has an observation
 * written or has at least one attachment analysis marked Alcada. IsSatisfiedBy combines the two
 * private checks, and either one is enough.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using System.Linq;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    sealed class AnaliseSuregDeveTerPreenchimentoValidoParaEncaminhamentoParaCoordenador : ISpecification
    {
        private readonly AnaliseSureg _analiseSureg;

        public AnaliseSuregDeveTerPreenchimentoValidoParaEncaminhamentoParaCoordenador(AnaliseSureg analiseSureg)
        {
            _analiseSureg = analiseSureg;
        }

        public bool IsSatisfiedBy()
        {
            // The attachment list is scanned only when the observation is blank, because the ||
            // operator short-circuits.
            return ObservacaoPreenchida() || PossuiAnexosParaAlcada();
        }

        public string ErrorMessage()
        {
            return "Você deve preencher a observação ou marcar no mínimo um anexo como alçada para encaminhar a proposta para alçada coordenador";
        }

        bool ObservacaoPreenchida()
        {
            return !string.IsNullOrWhiteSpace(_analiseSureg.Observacao);
        }

        bool PossuiAnexosParaAlcada()
        {
            // One attachment analysis with status Alcada is enough; an empty list fails this
            // check.
            return _analiseSureg.AnalisesSuregAnexo.Any(a => a.Status == StatusDoAnexo.Alcada);
        }
    }
}
