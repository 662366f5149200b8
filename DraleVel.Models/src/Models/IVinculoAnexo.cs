/*
 * Link record that points to an attachment both by IdAnexo and by the Anexo property.
 */
namespace DraleVel.Models
{
    public interface IVinculoAnexo
    {
        int Id { get; }

        int IdAnexo { get; }

        IAnexo Anexo { get; }
    }
}
