/*
 * Holds one phone number string tied to a user id.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class TelefoneViewModel
    {
        public int Id { get; set; }
        public int IdUsuario { get; set; }
        public string Numero { get; set; }
    }
}
