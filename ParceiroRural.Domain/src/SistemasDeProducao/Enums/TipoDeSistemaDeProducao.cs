/*
 * Kinds of production-system attribute, valued 1 to 7. Each member carries the same Portuguese
 * text twice, as a Display name and as a Description, so code reading either attribute gets the
 * same label. Editing one text without the other makes the two lookups disagree.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.SistemasDeProducao.Enums
{
    public enum TipoDeSistemaDeProducao
    {
        [Display(Name = "Tipo de agropecuária"), Description("Tipo de agropecuária")]
        TipoDeAgropecuaria = 1,

        [Display(Name = "Tipo de integração"), Description("Tipo de integração")]
        TipoDeIntegracao = 2,

        [Display(Name = "Grão/Semente"), Description("Grão/Semente")]
        GraoSemente = 3,

        [Display(Name = "Tipo de irrigação"), Description("Tipo de irrigação")]
        TipoDeIrrigacao = 4,

        [Display(Name = "Tipo de cultivo/exploração"), Description("Tipo de cultivo/exploração")]
        TipoDeCultivo = 5,

        [Display(Name = "Fase/ciclo de produção"), Description("Fase/ciclo de produção")]
        FaseDeProducao = 6,

        [Display(Name = "Tipo de clima"), Description("Tipo de clima")]
        TipoDeClima = 7
    }
}
