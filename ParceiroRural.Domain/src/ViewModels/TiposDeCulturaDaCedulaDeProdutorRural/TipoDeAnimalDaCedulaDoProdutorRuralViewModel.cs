/*
 * Copies a domain animal-type record's id, name and active flag into a flat view object through
 * one static conversion method.
 */
using System;

namespace ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural
{
    public sealed class TipoDeAnimalDaCedulaDoProdutorRuralViewModel
    {

        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Ativo { get; set; }


        public static TipoDeAnimalDaCedulaDoProdutorRuralViewModel Converter(Domain.TiposDeCulturaDaCedulaDeProdutorRural.TipoDeAnimalDaCedulaDoProdutorRural tipo)
        {
            // A null source returns null rather than an empty view, so callers must check the
            // result before using it.
            if (tipo == null) return null;

            return new TipoDeAnimalDaCedulaDoProdutorRuralViewModel
            {
                Id = tipo.Id,
                Nome = tipo.Nome,
                Ativo = tipo.Ativo,
            };
        }
    }
}
