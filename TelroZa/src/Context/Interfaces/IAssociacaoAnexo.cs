/*
 * Contract for an entity that links to one attachment by id.
 */
namespace TelroZa.Context.Interfaces
{
    public interface IAssociacaoAnexo
    {
        int Id { get; }
        int IdAnexo { get; set; }
        Anexo Anexo { get; }

        void SetIdAnexo(int id);
    }
}
