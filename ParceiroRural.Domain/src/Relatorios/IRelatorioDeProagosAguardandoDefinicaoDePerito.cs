/*
 * Produces the IRelatorioDeProagosAguardandoDefinicaoDePerito report as bytes from a nullable
 * service unit id only.
 */
namespace ParceiroRural.Domain.Relatorios
{
    public interface IRelatorioDeProagosAguardandoDefinicaoDePerito
    {
        byte[] Gerar(int? idUnidadeDeAtendimento);
    }
}
