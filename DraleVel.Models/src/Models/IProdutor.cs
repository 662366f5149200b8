/*
 * Producer with an id, a name, a document and an optional associate id.
 */
namespace DraleVel.Models
{
    public interface IProdutor
    {
        int Id { get; }
        int? IdAssociado { get; }
        string Nome { get; }
        
        string Documento { get; }
    }
}
