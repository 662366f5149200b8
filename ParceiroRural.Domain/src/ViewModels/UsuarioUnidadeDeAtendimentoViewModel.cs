namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// A user's link to a service unit, carried by the unit's id (mapped to and from the link's UnidadeDeAtendimento), so
    /// that the user's save keeps the units it is sent back.
    /// </summary>
    public sealed class UsuarioUnidadeDeAtendimentoViewModel
    {
        public int UnidadeDeAtendimento { get; set; }
    }
}
