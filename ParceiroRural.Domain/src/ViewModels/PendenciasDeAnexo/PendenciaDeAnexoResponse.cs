/*
 * Groups required attachments under one location of use. Each nested AnexoNecessario carries a
 * description, file name, attachment Id, reason and PDF flag.
 */
using System;
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.ViewModels.PendenciasDeAnexo;

public sealed class PendenciaDeAnexoResponse
{
    public LocalDeUso LocalDeUso { get; set; }
    /// <summary>
    /// Starts as an empty array, so a fresh instance yields no items instead of null.
    /// </summary>
    public AnexoNecessario[] AnexosNecessarios { get; set; } = Array.Empty<AnexoNecessario>();

    public sealed class AnexoNecessario
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// A string here, unlike the enum-typed LocalDeUso on the outer class.
        /// </summary>
        public string LocalDeUso { get; set; }
        public int IdAnexo { get; set; }
        public string Motivo { get; set; }
        public string NomeDoArquivo { get; set; }
        public bool ObrigatorioPdf { get; set; }
    }
}
