namespace TelroZa.BLL.Validacoes
{
    /// <summary>
    /// Marks an action that only checks a rule and throws when it fails, changing nothing.
    /// </summary>
    public interface IValidacao
    {
    }
}
