namespace DraleVel.Models
{
    /// <summary>
    /// A crop-loss claim's signed expert report; the LINQ to SQL entity of the same name implements it.
    /// </summary>
    public interface IProagroLaudoAssinado
    {
    }
}
