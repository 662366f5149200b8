/*
 * An undertaking with a name and code, logically deleted through the Excluido flag of
 * IExclusaoLogica, and referenced by Sureg analyses.
 */
using System.Collections.Generic;
using IronBug.Context;
using ParceiroRural.Domain.AnalisesSureg;

namespace ParceiroRural.Domain.Gerais
{
    public class Empreendimento : IExclusaoLogica
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }
        public bool Excluido { get; set; }
        /// <summary>
        /// Not initialised, so this is null on a new instance until it is assigned or loaded.
        /// </summary>
        public virtual ICollection<AnaliseSureg> AnalisesSureg { get; set; }
    }
}
