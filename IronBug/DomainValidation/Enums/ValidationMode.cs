namespace IronBug.DomainValidation.Enums
{
    /// <summary>
    /// How a validator runs its specifications: all of them, or until the first one that fails.
    /// </summary>
    public enum ValidationMode
    {
        All,
        StopWhenError
    }
}
