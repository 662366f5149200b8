using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web.Mvc;

namespace PrivatraUtil3
{
    public static class IEnumerableHelper
    {
        /// <summary>
        /// Keeps the first item of each key, in the original order.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TChave>(this IEnumerable<T> itens, Func<T, TChave> chave)
        {
            var vistas = new HashSet<TChave>();
            return itens.Where(i => vistas.Add(chave(i)));
        }

        public static void ForEach<T>(this IEnumerable<T> itens, Action<T> acao)
        {
            foreach (var item in itens) acao(item);
        }

        public static EntitySet<T> ToEntitySet<T>(this IEnumerable<T> itens) where T : class
        {
            var conjunto = new EntitySet<T>();
            conjunto.AddRange(itens);
            return conjunto;
        }
    }

    public static class SelectListItemHelper
    {
        /// <summary>
        /// campos picks two members, value then text (c => new { c.Id, c.Nome }); the item whose value
        /// equals selecionado is marked.
        /// </summary>
        public static List<SelectListItem> ToListItems<T>(IEnumerable<T> itens, Func<T, object> campos, object selecionado)
        {
            return itens.Select(campos).Select(par =>
            {
                var valores = par.GetType().GetProperties().Select(p => Convert.ToString(p.GetValue(par))).ToArray();
                return new SelectListItem { Value = valores[0], Text = valores[1], Selected = selecionado != null && valores[0] == Convert.ToString(selecionado) };
            }).ToList();
        }
    }
}
