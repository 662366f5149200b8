namespace DraleVel.Models
{
    /// <summary>
    /// A crop-loss claim's final request analysis; the LINQ to SQL entity of the same name implements it.
    /// </summary>
    public interface IProagroAnaliseFinalSolicitacao
    {
    }
}
