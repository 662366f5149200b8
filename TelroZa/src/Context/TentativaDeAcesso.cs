namespace TelroZa.Context
{
    public partial class TentativaDeAcesso
    {
    }
}
