namespace DraleVel.Models
{
    /// <summary>
    /// A crop-loss claim's resubmitted summary (reenvio da súmula); the LINQ to SQL entity of the same name implements it.
    /// </summary>
    public interface IProagroReenvioSumula
    {
    }
}
