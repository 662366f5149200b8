/*
 * Describes one stored file: its category id, name, description, file path and upload date. Unlike
 * the other view models here, it is not sealed.
 */
using Helper;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public class RepositorioListViewModel
    {
        public int Id { get; set; }
        public int IdCategoriaDoRepositorio { get; set; }
        public string Nome { get; set; } = null!;
        public string Descricao { get; set; } = null!;
        public string CaminhoDoArquivo { get; set; } = null!;
        public DateTime DataDoUpload { get; set; }
    }
}
