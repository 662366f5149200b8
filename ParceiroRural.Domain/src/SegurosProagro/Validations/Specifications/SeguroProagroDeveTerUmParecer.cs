using IronBug.DomainValidation;

namespace ParceiroRural.Domain.SegurosProagro.Validations.Specifications
{
    /// <summary>
    /// Classe responsável por validar se foi preenchido um parecer para o seguro proagro na solicitação de Reanálise
    /// </summary>
    public sealed class SeguroProagroDeveTerUmParecer : ISpecification
    {
        private readonly SeguroProagro _seguroProagro;
        private readonly ParecerDoSeguroProagro _parecer;
        public SeguroProagroDeveTerUmParecer(SeguroProagro seguroProagro, ParecerDoSeguroProagro parecer)
        {
            _seguroProagro = seguroProagro;
            _parecer = parecer;
        }

        /// <summary>
        /// The opinion must be written for the claim's current stage; an opinion left at an earlier
        /// stage does not count.
        /// </summary>
        public bool IsSatisfiedBy()
        {
            return _parecer != null && _parecer.Status == _seguroProagro.Status;
        }

        public string ErrorMessage()
        {
            return "É necessário preencher um parecer para devolver essa solicitação";
        }
    }
}
