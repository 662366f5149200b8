/*
 * Describes a stored file: container, reference, extension, content type, prefix and settable
 * Base64 content.
 */
namespace ParceiroRural.Domain.Components
{
    public interface IBlob
    {
        string Container { get; }
        string Reference { get; }
        string Extension { get; }
        string ContentType { get; }
        string Base64 { get; set; }
        string Prefixo { get; }
    }
}
