namespace DraleVel.Domain.Anexos
{
    /// <summary>
    /// The link manager for one link type T; registered as an open generic and resolved by the link
    /// type, then used through the non-generic interface.
    /// </summary>
    public interface IGerenciadorDeVinculoDeAnexos<T> : IGerenciadorDeVinculoDeAnexos
    {
    }
}
