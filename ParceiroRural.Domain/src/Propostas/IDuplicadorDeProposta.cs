/*
 * Contract where Duplicar copies a proposal and yields an int, and another method copies
 * attachments for technical analysis.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IDuplicadorDeProposta
{
    int Duplicar(int idProposta, int? idRenovacaoSimplificada, int idUsuario);
    void CopiarAnexosParaAnaliseTecnica(int propostaId);
}
