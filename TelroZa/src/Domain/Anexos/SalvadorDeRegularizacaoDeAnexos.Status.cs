using System.Linq;
using ParceiroRural.Domain.Propostas.Enums;

namespace TelroZa.Domain.Anexos
{
    public sealed partial class SalvadorDeRegularizacaoDeAnexos
    {
        /// <summary>
        /// Once every pending required attachment of a proposal awaiting regularisation has been
        /// attached, the proposal returns from the regularisation and the SUREG review records
        /// when.
        /// </summary>
        private void AtualizarStatus()
        {
            if (_proposta.Status != (int)StatusDaProposta.AguardandoRegularizacaoDeAnexo)
                return;

            if (_context.PendenciaDeAnexoNecessarios.Any(q => q.IdProposta == _idProposta && q.DataAnexado == null))
                return;

            _proposta.Status = (int)StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo;
            _proposta.DataDoUltimoStatus = _dataAtual;

            if (_proposta.AnaliseSureg != null)
                _proposta.AnaliseSureg.DataDevolvidoDaRegularizacaoDeAnexo = _dataAtual;

            _context.SubmitChanges();
        }
    }
}
