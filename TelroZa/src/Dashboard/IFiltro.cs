/*
 * Contract for a dashboard filter over T: display metadata, a per-user predicate expression and a
 * per-user visibility check.
 */
using System;
using System.Linq.Expressions;
using TelroZa.Context;

namespace TelroZa.Dashboard
{
    public interface IFiltro<T>
    {
        bool TelaPesquisa { get; }

        bool Prioridade { get; }

        string Grupo { get; }

        string Descricao { get; }

        Expression<Func<T, bool>> GetExpressao(Usuario usuario);

        bool VisivelPara(Usuario usuario);
    }
}
