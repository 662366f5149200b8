namespace DraleVel.Models
{
    /// <summary>
    /// A crop-loss claim's summary (súmula); the LINQ to SQL entity of the same name implements it.
    /// </summary>
    public interface IProagroSumula
    {
    }
}
