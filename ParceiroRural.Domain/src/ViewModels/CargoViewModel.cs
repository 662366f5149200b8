/*
 * Holds an Id, a separate numeric Codigo and a Nome.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class CargoViewModel
    {
        public int Id { get; set; }
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }
}
