/*
 * File storage keyed by an IBlob: load bytes, upload asynchronously, remove, or get a URL.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Components
{
    public interface IFileStorageService
    {
        byte[] LoadFromFile(IBlob blob);

        Task Upload(IBlob blob);

        void Remove(IBlob blob);

        string Url(IBlob blob);
    }
}
