/*
 * Kinds of declaration document, numbered 1 to 5 implicitly. Each carries a readable Description;
 * in DeclaracaoLimite80Pronamp (3) the 80 belongs to the name and text, not to the value.
 */
using System.ComponentModel;

namespace DraleVel.Enumeradores
{
    public enum TipoDeclaracao
    {
        [Description("Declaração ProAgro")]
        DeclaracaoProagro = 1,
        [Description("Declaração ProAgro Manual")]
        DeclaracaoProagroManual,
        [Description("Declaração Limite 80% Pronamp")]
        DeclaracaoLimite80Pronamp,
        [Description("Declaração - Demais Produtores e PRONAMP")]
        DeclaracaoDemaisProdutoresEPronamp,
        [Description("Declaração PRONAF Custeio")]
        DeclaracaoPronafCusteio
    }
}
