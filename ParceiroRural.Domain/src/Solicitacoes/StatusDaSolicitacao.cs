/*
 * Three request states numbered 1 to 3; no member has the value 0.
 */
namespace ParceiroRural.Domain.Solicitacoes
{
    public enum StatusDaSolicitacao
    {
        UnidadeDeAtendimento = 1,
        AnaliseSureg = 2,
        Finalizada = 3
    }
}
