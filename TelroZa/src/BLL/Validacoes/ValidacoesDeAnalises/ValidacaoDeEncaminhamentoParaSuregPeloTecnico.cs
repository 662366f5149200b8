/*
 * Checks that the user forwarding a proposal to SUREG is a technician assigned to it. The proposal
 * must then have at least one registration (matrícula), and its technical analysis attachments
 * must cover the required ones.
 */
using System.Linq;
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL.Acoes;
using TelroZa.Context;

namespace TelroZa.BLL.Validacoes.ValidacoesDeAnalises
{
    public sealed class ValidacaoDeEncaminhamentoParaSuregPeloTecnico(Proposta proposta, Usuario usuario)
        : IValidacao, IAcao
    {
        public async Task ExecutarAsync()
        {
            ValidarUsuario();
            await ValidarProposta();
        }

        void ValidarUsuario()
        {
            usuario.DeveSerTecnico();
            proposta.ETecnicoDaProposta(usuario.TecnicoAgronomo, true);
        }

        async Task ValidarProposta()
        {
            if (!proposta.AnaliseTecnicaMatriculas.Any())
            {
                throw new ExpectedException("É necessário adicionar pelo menos uma matrícula!");
            }

            var anexos = proposta.AnaliseTecnica.AnexosNecessarios();
            // Attachments flagged SolicitarQuandoEmpregador are required only when the technical
            // analysis marks the party as an employer, so they are removed from the list
            // otherwise.
            if (!proposta.AnaliseTecnica.Empregador)
            {
                anexos.RemoveAll(an => an.SolicitarQuandoEmpregador);
            }

            // The attachments already on the technical analysis are compared against the trimmed
            // required list.
            await new ValidacaoDeAnexosNecessarios(
                    proposta.AnaliseTecnica.AnaliseTecnicaAnexos.Select(a => a.Anexo).ToList(), anexos, null)
                .ExecutarAsync();
        }
    }
}
