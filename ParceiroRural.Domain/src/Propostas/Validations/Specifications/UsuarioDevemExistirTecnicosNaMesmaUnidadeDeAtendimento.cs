/*
 * Checks through the data context that at least one usable technician shares a service unit with
 * the given user. The user's unit ids are collected first, and then the TecnicosAgronomos set is
 * searched for a match.
 */
using System.Linq;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class UsuarioDevemExistirTecnicosNaMesmaUnidadeDeAtendimento : ISpecification
    {
        private Usuario _usuario;
        private IParceiroRuralContext _context;

        public UsuarioDevemExistirTecnicosNaMesmaUnidadeDeAtendimento(Usuario usuario, IParceiroRuralContext context)
        {
            _usuario = usuario;
            _context = context;
        }

        public bool IsSatisfiedBy()
        {
            // When the user has no units this list is empty, so no technician can match and the
            // rule fails.
            var idsUnidadeAtendimento = UsuarioHelper.IdsDasUnidades(_usuario);

            // A technician counts only if their user account is active, the technician record is
            // not excluded, and any of their unit links matches one of the user's unit ids.
            return _context.TecnicosAgronomos.Any(t => t.Usuario.Ativo && !t.Excluido && t.Usuario.UsuariosUnidadeDeAtendimento.Any(a => idsUnidadeAtendimento.Contains(a.IdUnidadeAtendimento)));
        }

        public string ErrorMessage()
        {
            // The message includes HTML tags, so it needs to be shown where markup is rendered.
            return "Não existem <strong>Técnicos / Agrônomos para sua Agência</strong>!<br/>Contate o Administrador do sistema.";
        }
    }
}
