/*
 * Groups the StatusDaProposta values into named sets for checking a status against a phase. Each
 * phase array lists the main status together with its returned-by variants. The derived arrays
 * Ativas and VisiveisAoTecnico are built from those with Union, which drops duplicates.
 */
using System.Linq;
namespace ParceiroRural.Domain.Propostas.Enums {
    public static class StatusDaPropostaAgrupado  {
        public static readonly StatusDaProposta[] Edicao = {StatusDaProposta.Edicao, StatusDaProposta.EdicaoDevolvidoPeloTecnico, StatusDaProposta.EdicaoDevolvidoPelaSureg};
        public static readonly StatusDaProposta[] AnaliseTecnica = {StatusDaProposta.AnaliseTecnica, StatusDaProposta.AnaliseTecnicaDevolvidoPeloCriador, StatusDaProposta.AnaliseTecnicaDevolvidoPelaSureg};
        public static readonly StatusDaProposta[] AnaliseSureg = {StatusDaProposta.AnaliseSureg, StatusDaProposta.AnaliseSuregDevolvidaPeloCriador, StatusDaProposta.AnaliseSuregDevolvidoPeloTecnico, StatusDaProposta.AnaliseSuregDevolvidoPeloCoordenador};
        public static readonly StatusDaProposta[] AnaliseCelulaDigitacao = {StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro, StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao, StatusDaProposta.CelulaDigitacaoAguardandoAprovacaoDeCredito};
        public static readonly StatusDaProposta[] AguardandoLiberacaoDoKit = {StatusDaProposta.AguardandoLiberacaoDoKit, StatusDaProposta.AguardandoLiberacaoDoKitAdicional, StatusDaProposta.AguardandoLiberacaoDoKitAposPreFormalisticaBndes};
        public static readonly StatusDaProposta[] KitLiberado = {StatusDaProposta.KitLiberado, StatusDaProposta.KitAdicionalLiberado};
        public static readonly StatusDaProposta[] KitConcluido = {StatusDaProposta.KitConcluido, StatusDaProposta.KitAdicionalConcluido};
        public static readonly StatusDaProposta[] KitFinalizado = {StatusDaProposta.KitFinalizado, StatusDaProposta.KitAdicionalFinalizado};
        public static readonly StatusDaProposta[] FluxoDossie = {StatusDaProposta.DossieFisicoEnviado, StatusDaProposta.DossieFisicoRecebido, StatusDaProposta.DossieFisicoDevolvidoParaCorrecoes};
        /// <summary>
        /// Static fields initialise in textual order, so Ativas must stay below the arrays it
        /// reads. Placed above them, it would read null and the type initializer would fail. Of the
        /// kit statuses, only AguardandoLiberacaoDoKit counts as active; its additional-kit
        /// variants do not.
        /// </summary>
        public static readonly StatusDaProposta[] Ativas = Edicao
            .Union(AnaliseTecnica)
            .Union(AnaliseSureg)
            .Union(AnaliseCelulaDigitacao)
            .Union(
                new[]
                {
                    StatusDaProposta.AlcadaCoordenador,
                    StatusDaProposta.AguardandoRespostaDoAnaliseDeCredito,
                    StatusDaProposta.AguardandoLiberacaoDoKit,
                    StatusDaProposta.AguardandoRegularizacaoDeAnexo,
                    StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo,
                    StatusDaProposta.AguardandoAjustesDaAnalise,
                    StatusDaProposta.AguardandoAjustesDaContratacao,
                })
            .ToArray();
        /// <summary>
        /// The technician sees the whole technical-analysis group plus proposals returned by the
        /// technician and those awaiting attachment regularisation. EdicaoDevolvidoPeloTecnico is
        /// added even though it also belongs to the Edicao group.
        /// </summary>
        public static readonly StatusDaProposta[] VisiveisAoTecnico = AnaliseTecnica
            .Union(new[]
            {
                StatusDaProposta.EdicaoDevolvidoPeloTecnico,
                StatusDaProposta.AnaliseSuregDevolvidoPeloTecnico,
                StatusDaProposta.AguardandoRegularizacaoDeAnexo
            })
            .ToArray();
        /// <summary>
        /// AguardandoAjustes and DossieBndes are plain lists. Every member of AguardandoAjustes is
        /// also in Ativas, while no member of DossieBndes is.
        /// </summary>
        public static readonly StatusDaProposta[] AguardandoAjustes = new[]
        {
            StatusDaProposta.AguardandoAjustesDaAnalise,
            StatusDaProposta.AguardandoAjustesDaContratacao
        };
        public static readonly StatusDaProposta[] DossieBndes = new[]
        {
            StatusDaProposta.AguardandoEnvioDoChecklist,
            StatusDaProposta.AnaliseDeLiberacao,
            StatusDaProposta.AnaliseNaGop,
            StatusDaProposta.AnalisadoEAguardandoEnvioAGop
        };
    }
}
