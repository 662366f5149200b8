/*
 * Entity for a settlement term tied to a Proposta, a Beneficiario, a DividaLiquidada and a
 * collaborator id, with its Registros. SalvadorDeTermoDeQuitacao saves it, and
 * GeradorDeTermoDeQuitacaoEmPdf prints it with the creditor chosen by Tipo.
 */
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TermosDeQuitacao.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace ParceiroRural.Domain.TermosDeQuitacao
{
    public class TermoDeQuitacao
    {
        public int IdProposta { get; set; }

        public int IdBeneficiario { get; set; }

        public int IdDividaLiquidada { get; set; }

        public int IdColaborador { get; set; }

        public DateTime Data { get; set; }

        public DateTime? DataDeImpressao { get; set; }

        public string Particularidade { get; set; }

        public TipoDeTermoDeQuitacao Tipo { get; set; }


        [ForeignKey("IdProposta")]
        public virtual Proposta Proposta { get; set; }

        [ForeignKey("IdBeneficiario")]
        public virtual Beneficiario Beneficiario { get; set; }

        [ForeignKey("IdDividaLiquidada")]
        public virtual DividaLiquidada DividaLiquidada { get; set; }

        /// <summary>
        /// Starts as an empty set, so a new term can be enumerated and cleared without a null
        /// check.
        /// </summary>
        public virtual ICollection<Registro> Registros { get; set; } = new HashSet<Registro>();
    }
}
