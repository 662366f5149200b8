namespace TelroZa.Context
{
    public partial class Telefone
    {

    }
}
