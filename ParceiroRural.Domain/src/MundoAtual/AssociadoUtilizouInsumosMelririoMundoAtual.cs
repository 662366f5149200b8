/*
 * Only presence by Documento is queried, as GerenciadorDeAssociados does.
 */
namespace ParceiroRural.Domain.MundoAtual
{
    public class AssociadoUtilizouInsumosMelririoMundoAtual
    {
        public int Id { get; set; }
        public string Documento { get; set; }
    }
}
