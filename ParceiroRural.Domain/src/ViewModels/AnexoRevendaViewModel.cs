/*
 * Holds a file sent as Base64 text, together with its name and extension.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class AnexoRevendaViewModel
    {
        public string Extensao { get; set; }
        public string Base64 { get; set; }
        public string Nome { get; set; }
    }
}
