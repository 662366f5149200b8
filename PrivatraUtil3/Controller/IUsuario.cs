namespace PrivatraUtil3.Controller
{
    /// <summary>
    /// The signed-in user as the controllers see it.
    /// </summary>
    public interface IUsuario
    {
        int Id { get; }
        string Nome { get; }
        string Login { get; }
    }

    /// <summary>
    /// Marks a property of an exception whose value goes into the error e-mail.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public sealed class SendInformationOnError : System.Attribute
    {
    }
}
