using System.Collections.Generic;

namespace ParceiroRural.Domain.Anexos
{
    /// <summary>
    /// Category an attachment may be filed under (optional on Anexo).
    /// </summary>
    public class CategoriaDoAnexo
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<Anexo> Anexos { get; set; } = new HashSet<Anexo>();
    }
}
