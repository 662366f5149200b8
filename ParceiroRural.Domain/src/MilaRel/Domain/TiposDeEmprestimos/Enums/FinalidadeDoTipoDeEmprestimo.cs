/*
 * Lists the purposes a loan type can have, each paired with a Portuguese display label held in a
 * DataAnnotations Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.TiposDeEmprestimos.Enums
{
    public enum FinalidadeDoTipoDeEmprestimo
    {
        /// <summary>
        /// Numeric values follow declaration order starting at zero, so inserting or reordering
        /// members shifts the numbers behind them.
        /// </summary>
        [Display(Name = "Capital de giro")]
        CapitalDeGiro,
        [Display(Name = "Prorrogação de títulos")]
        ProrrogacaoDeTitulos,
        [Display(Name = "Custeio agrícola")]
        CusteioAgricola,
        [Display(Name = "Custeio pecuário")]
        CusteioPecuario,
        [Display(Name = "Veículo")]
        Veiculo,
        [Display(Name = "Aquisição de animais")]
        AquisicaoDeAnimais,
        [Display(Name = "Aquisição de máquinas")]
        AquisicaoDeMaquinas,
        [Display(Name = "Equipamentos ou energia solar")]
        EquipamentosOuEnergiaSolar,
        [Display(Name = "Investimento fixo ou demais operações")]
        InvestimentoFixoOuDemaisOperacoes
    }
}
