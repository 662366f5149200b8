namespace PrivatraUtil3.Linq
{
    /// <summary>
    /// Marks a LINQ to SQL entity that Generic.Load can read by its key.
    /// </summary>
    public interface IEntity
    {
    }
}
