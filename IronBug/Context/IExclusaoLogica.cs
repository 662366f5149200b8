namespace IronBug.Context
{
    /// <summary>
    /// An entity deleted logically: Excluido marks the row instead of removing it.
    /// </summary>
    public interface IExclusaoLogica
    {
        bool Excluido { get; set; }
    }
}
