/*
 * Hosting contract exposing the attachment folder path as a string.
 */
namespace ParceiroRural.Domain.Components
{
    public interface IHostingEnvironment
    {
        string AttachmentPath();
    }
}
