using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;

namespace PrivatraUtil3
{
    public static class EnumHelper
    {
        /// <summary>
        /// The text of the member's [Description], else its [Display(Name)], else its name.
        /// </summary>
        public static string Description(this Enum valor)
        {
            var campo = valor.GetType().GetField(valor.ToString());
            if (campo == null) return valor.ToString();
            var descricao = (DescriptionAttribute)Attribute.GetCustomAttribute(campo, typeof(DescriptionAttribute));
            var display = (DisplayAttribute)Attribute.GetCustomAttribute(campo, typeof(DisplayAttribute));
            return descricao?.Description ?? display?.GetName() ?? valor.ToString();
        }

        /// <summary>
        /// One item per member (value = the number, text = Description), the selected one marked; the
        /// members in ignorar are left out and opcaoVazia, when given, comes first with an empty value.
        /// </summary>
        public static List<SelectListItem> GetSelectListItens<T>(object selecionado, string opcaoVazia, params Enum[] ignorar) where T : struct
        {
            var itens = Enum.GetValues(typeof(T)).Cast<Enum>()
                .Where(e => ignorar == null || !ignorar.Contains(e))
                .Select(e => new SelectListItem
                {
                    Value = Convert.ToInt64(e).ToString(),
                    Text = e.Description(),
                    Selected = selecionado != null && Convert.ToInt64(e) == Convert.ToInt64(selecionado)
                }).ToList();
            if (opcaoVazia != null) itens.Insert(0, new SelectListItem { Value = "", Text = opcaoVazia });
            return itens;
        }

        public static List<SelectListItem> ToListItems<T>() where T : struct => GetSelectListItens<T>(null, null);

        public static List<SelectListItem> ToListItems(Enum selecionado)
        {
            return Enum.GetValues(selecionado.GetType()).Cast<Enum>()
                .Select(e => new SelectListItem { Value = Convert.ToInt64(e).ToString(), Text = e.Description(), Selected = e.Equals(selecionado) })
                .ToList();
        }
    }
}
