/*
 * Shape of records pointing at an Anexo: the id is writable, the navigation only readable.
 */
namespace ParceiroRural.Domain.Anexos
{
    internal interface IAnexoDoAssociado
    {
        int IdAnexo { get; set; }
        Anexo Anexo { get; }
    }
}
