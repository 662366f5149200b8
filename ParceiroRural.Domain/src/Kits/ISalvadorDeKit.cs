/*
 * Kit contract with two calls: an asynchronous save keyed by proposal id and user id, and a
 * synchronous status update that takes a proposal id and one Anexo.
 */
using ParceiroRural.Domain.Anexos;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Kits
{
    public interface ISalvadorDeKit
    {
        Task Salvar(int idProposta, int idUsuario);
        void AtualizarStatusDaPropostaParaKitAdicionalCasoExistaAnexosAdicionais(int idProposta, Anexo anexo);
    }
}
