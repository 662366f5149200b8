/*
 * Priority filter for proposals awaiting attachment regularization, shaped by the user's roles.
 * The constructor builds two sets of attachment usage locations: one for proposals that have a
 * technical agronomist and one for proposals without.
 */
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas.Geral
{
    internal sealed class FiltroPropostasAguardandoRegularizacaoDeAnexo : FiltroDeProposta
    {
        private readonly LocalDeUso[] _locaisDeUso;
        /// <summary>
        /// Only the creator role fills this set. For any other user it stays empty, so a proposal
        /// without a technical agronomist can then match only through its status.
        /// </summary>
        private readonly LocalDeUso[] _locaisDeUsoSemTecnico = Array.Empty<LocalDeUso>();

        /// <summary>
        /// The role checks run in order, and each one replaces _locaisDeUso. A user who is both
        /// technician and creator gets Proposta and Garantia, and the seller check overrides both.
        /// A user with none of the roles keeps empty sets.
        /// </summary>
        public FiltroPropostasAguardandoRegularizacaoDeAnexo(Usuario usuario)
        {
            _locaisDeUso = Array.Empty<LocalDeUso>();
            if (UsuarioHelper.EhTecnico(usuario))
            {
                _locaisDeUso = new[] { LocalDeUso.AnaliseTecnica };
            }

            if (UsuarioHelper.EhCriador(usuario))
            {
                _locaisDeUso = new[] { LocalDeUso.Proposta, LocalDeUso.Garantia };
                _locaisDeUsoSemTecnico = new[] { LocalDeUso.AnaliseTecnica, LocalDeUso.Proposta, LocalDeUso.Garantia };
            }

            if (UsuarioHelper.EhVendedor(usuario))
            {
                _locaisDeUso = new[] { LocalDeUso.Revenda };
            }
        }
        public override FiltroDePesquisa Filtro()
        {
            return FiltroDePesquisa.PropostasAguardandoRegularizacaoDeAnexo;
        }

        public override bool Prioridade()
        {
            return true;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            // A proposal matches if it is already in AguardandoRegularizacaoDeAnexo status, or if
            // it has an unattached required attachment whose LocalUso is in the set chosen by
            // IdTecnicoAgronomo. For example, for a creator, a proposal without a technical
            // agronomist also matches on AnaliseTecnica attachments.
            return p => p.Status == StatusDaProposta.AguardandoRegularizacaoDeAnexo
                || p.PendenciasDeAnexosNecessarios.Any(q => q.DataAnexado == null && (p.IdTecnicoAgronomo != null ?
                                                            _locaisDeUso.Contains(q.AnexoNecessario.LocalUso) : _locaisDeUsoSemTecnico.Contains(q.AnexoNecessario.LocalUso)));
        }
    }
}
