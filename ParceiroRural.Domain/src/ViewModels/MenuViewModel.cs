/*
 * A menu entry with an optional parent menu id, controller and action names, a description and an
 * Invisivel flag.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class MenuViewModel
    {
        public int Id { get; set; }

        public int? IdMenuSuperior { get; set; }

        public string Descricao { get; set; }

        public string Controller { get; set; }

        public string Action { get; set; }

        public bool Invisivel { get; set; }
    }
}
