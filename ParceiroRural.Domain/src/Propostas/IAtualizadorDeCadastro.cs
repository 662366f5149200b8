
/*
 * Contract that updates the registration of a proposal and returns a bool with an out error, plus
 * an email toggle and a sender.
 */
namespace ParceiroRural.Domain.Propostas;

public interface IAtualizadorDeCadastro
{
	bool EnviarEmailsAutomaticamente { get; set; }
	bool Atualizar(int idProposta, int idUsuario, out string erro);
	void EnviarEmails();
}
