namespace IronBug.DomainValidation
{
    /// <summary>
    /// One rule of a validator: satisfied or not, and the message shown when it is not.
    /// </summary>
    public interface ISpecification
    {
        bool IsSatisfiedBy();

        string ErrorMessage();
    }
}
