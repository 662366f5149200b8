/*
 * Base for actions on one proposal. Each instance owns its own BancoDados, and Proposta is loaded
 * on first access through PropostaBLL.DeveExistirProposta and then cached.
 */
using System.Threading.Tasks;
using TelroZa.Context;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public abstract class AcaoSobreProposta : IAcao
    {
        private readonly int _idProposta;
        private readonly BancoDados _bancoDados;

        private Proposta _proposta;

        public abstract Task ExecutarAsync();

        protected ParceiroRuralDataContext Db => _bancoDados.Db;

        protected Proposta Proposta => _proposta ?? (_proposta = PropostaBLL.DeveExistirProposta(_idProposta, Db));

        protected AcaoSobreProposta(int idProposta)
        {
            _bancoDados = new BancoDados();

            _idProposta = idProposta;
        }
    }
}
