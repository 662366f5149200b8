/*
 * Saves a SeguroProagroViewModel asynchronously and takes the whole UsuarioSessao rather than a
 * bare user id.
 */
using ParceiroRural.Domain.ViewModels;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.SegurosProagro
{
    public interface ISalvadorDeSeguroProagro
    {
        Task Salvar(SeguroProagroViewModel viewModel, UsuarioSessao usuarioSessao);
    }
}
