/*
 * Records a collaborator's yes-or-no answer about revolving credit for a proposal, with the answer
 * date, linking both through id properties and virtual navigation properties.
 */
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using System;
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.InformativosDeCreditoRotativo
{
    public class InformativoDeCreditoRotativo
    {
        #region Properties
        public int IdProposta { get; set; }
        public int IdColaborador { get; set; }
        [Display(Name = "Data da resposta")]
        public DateTime Data { get; set; }
        public bool Resposta { get; set; }
        #endregion

        #region NavigationProperties
        public virtual Proposta Proposta { get; set; }
        public virtual Colaborador Colaborador { get; set; }
        #endregion
    }
}
