/*
 * Common contract for actions that run asynchronously and return no result.
 */
using System.Threading.Tasks;

namespace TelroZa.BLL.Acoes
{
    public interface IAcao
    {
        Task ExecutarAsync();
    }
}
