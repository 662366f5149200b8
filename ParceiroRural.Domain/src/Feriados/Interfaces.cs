/*
 * Declares three separate holiday contracts: delete a holiday by id, save a Feriado, and return
 * the holiday dates of a given year as a List<DateTime>.
 */
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Feriados
{
    public interface IExcluidorDeFeriado
    {
        void Excluir(int id);
    }

    public interface IRetornadorDeFeriado
    {
        List<DateTime> RetornarPorAno(int ano);
    }

    public interface ISalvadorDeFeriado
    {
        void Salvar(Feriado feriado);
    }
}
