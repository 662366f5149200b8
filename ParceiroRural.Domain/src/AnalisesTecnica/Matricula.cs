/*
 * Describes a land registry record: its number, rural property cadastre code, registry office,
 * optional city and total area. Technical analyses, suppressions, mortgages, registry attachments
 * and guarantees all refer to it, each through a collection that starts empty.
 */
using ParceiroRural.Domain.AnexosDaMatricula;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public class Matricula
    {
        public Matricula()
        {
            AnalisesTecnicaMatriculas = new HashSet<AnaliseTecnicaMatricula>();
            MatriculasSuprimidas = new HashSet<MatriculaSuprimida>();
            Hipotecas = new HashSet<Hipoteca>();
            AnexosDaMatricula = new HashSet<AnexoDaMatricula>();
            Garantias = new HashSet<Garantia>();
        }

        public int Id { get; set; }
        public string Numero { get; set; }
        public string CadastroDeImovelBrasileiro { get; set; }
        public int IdOficio { get; set; }
        /// <summary>
        /// Nullable; when it is absent, text generation falls back to the office's city for the
        /// municipality name.
        /// </summary>
        public int? IdCidade { get; set; }
        /// <summary>
        /// Printed as hectares in the generated description of the beneficiary property.
        /// </summary>
        public decimal AreaTotal { get; set; }
        public DateTime DataCriacao { get; set; }

        public virtual Oficio Oficio { get; set; }
        public virtual Cidade Cidade { get; set; }
        public virtual ICollection<AnaliseTecnicaMatricula> AnalisesTecnicaMatriculas { get; set; }
        public virtual ICollection<MatriculaSuprimida> MatriculasSuprimidas { get; set; }
        public virtual ICollection<Hipoteca> Hipotecas { get; set; }
        public virtual ICollection<AnexoDaMatricula> AnexosDaMatricula { get; set; }
        public virtual ICollection<Garantia> Garantias { get; set; }
    }
}
