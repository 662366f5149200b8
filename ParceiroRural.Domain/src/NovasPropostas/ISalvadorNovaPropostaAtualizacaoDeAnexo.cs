/*
 * Contract that asynchronously saves an attachment update request for a user id and yields an int.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.ViewModels.NovasPropostas;

namespace ParceiroRural.Domain.NovasPropostas
{
    public interface ISalvadorNovaPropostaAtualizacaoDeAnexo
    {
        Task<int> SalvarAsync(NovaPropostaRequest.AtualizacaoDeAnexoRequest request, int idUsuario);
    }
}
