using System.Collections.Generic;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Regioes
{
    /// <summary>
    /// Service region; every service unit (UnidadeDeAtendimento) belongs to one.
    /// </summary>
    public class Regiao
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<UnidadeDeAtendimento> UnidadesDeAtendimento { get; set; } = new HashSet<UnidadeDeAtendimento>();
    }
}
