/*
 * Checks that a proposal under regional analysis is complete and consistent, then moves it to the
 * data-entry cell queue. Validacao runs the user checks and then the analysis checks. Each check
 * throws ExpectedException with a user-facing, sometimes HTML-formatted, message at its first
 * failure. The checks cover insurance fields, payment capacity, income limits, harvest timing,
 * registration references, area overlap with other proposals, and attachment checklists. Acao then
 * sets the new status, stamps the send date, releases the checkout and saves. Notificacao builds
 * the e-mail that announces the move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Mvc;
using IronBug.Helpers;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations.Specifications;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using DraleVel.Enumeradores;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;
using System.Text.RegularExpressions;
using TelroZa.Context;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed partial class AcaoEncaminarParaCelulaDigitacao : AcaoDeAnalise
    {
        /// <summary>
        /// Captured once in the constructor, so the recorded send date is the moment the action
        /// object was created, not the moment changes are saved.
        /// </summary>
        private readonly DateTime _hoje;
        /// <summary>
        /// Matches *M, **M or ##M, in any letter case, followed by digits and dots. For example,
        /// "**M12.345" yields the value "**M12.345", which becomes 12345 once non-digits are
        /// stripped.
        /// </summary>
        private readonly Regex _regexMatricula = new Regex(@"((\*|\*\*|##)M[0-9.]+)", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public AcaoEncaminarParaCelulaDigitacao(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
            _hoje = DateTime.Now;
        }

        /// <summary>
        /// When set, the note is checked by ValidarCedulaDoProdutorRural against the proposal
        /// referenced by the note itself.
        /// </summary>
        public ParceiroRural.Domain.CedulasDeProdutorRural.CedulaDoProdutorRural CedulaDoProdutorRural { get; set; }

        protected override async Task Validacao()
        {
            ValidarUsuario();
            await ValidarAnalise();
        }

        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador()
                .DeveSerAnalistaSureg();
        }

        private async Task ValidarAnalise()
        {
            // Every later step reads Proposta.AnaliseSureg, so the status and saved-analysis
            // checks come first.
            Proposta.DeveEstarEmAnaliseSureg();

            if (!AnaliseEfetuada())
                throw new ExpectedException("Você ainda não salvou sua análise!");

            var analiseSureg = Proposta.AnaliseSureg;

            // Value 1 is rejected outright, and value 3 requires the financed asset and the
            // insurance details checked further down.
            if (analiseSureg.BemPassivelDeSeguro == 1)
                throw new ExpectedException("É necessário informar se é bem passível de seguro ou não");

            if (analiseSureg.BemPassivelDeSeguro == 3 && string.IsNullOrWhiteSpace(analiseSureg.BemFinanciado))
                throw new ExpectedException("É necessário informar o bem financiado!");

            if (Proposta.CapacidadeDePagamento != null)
            {
                // Throws only when a reason for disregarding Bacen values is filled in, the
                // approval flag is 1, and the proposal is not pre-approved.
                if (!string.IsNullOrWhiteSpace(Proposta.CapacidadeDePagamento.MotivoDoValorADesconsiderarDoBacen) && Proposta.CapacidadeDePagamento.BacenDesconsideradoFoiAprovado == 1 && !Proposta.EPreAprovado())
                    throw new ExpectedException("É necessário informar se os valores a desconsiderar serão aprovados ou não!");

                Proposta.DeveTerCapacidadeDePagamento();
            }

            if (CedulaDoProdutorRural != null)
                ValidarCedulaDoProdutorRural();

            if (analiseSureg.BemPassivelDeSeguro == 3 && analiseSureg.TemSeguroProagro == null)
                throw new ExpectedException("É necessário informar se tem seguro proagro!");

            if (analiseSureg.BemPassivelDeSeguro == 3 && analiseSureg.TemSeguroProagro == false)
            {
                if (analiseSureg.DataDaApolice == null)
                    throw new ExpectedException("É necessário informar a data da apólice!");

                if (analiseSureg.NumeroDaApolice == null)
                    throw new ExpectedException("É necessário informar número da apólice!");

                if (string.IsNullOrWhiteSpace(analiseSureg.QualSeguradora))
                    throw new ExpectedException("É necessário informar qual a seguradora!");
            }

            if (string.IsNullOrWhiteSpace(analiseSureg.ObjetoFinanciado))
                throw new ExpectedException("É necessário informar o objeto financiado!");

            if (Proposta.TipoSubcultura != null && Proposta.TipoSubcultura.TipoCultura.Pecuaria && analiseSureg.DataDoPlanejamentoTecnico == null)
                throw new ExpectedException("É necessário informar a data do planejamento técnico!");

            // Limits come from the configuration service resolved at call time. A PRONAF or
            // PRONAMP loan whose annual gross revenue exceeds its limit is rejected.
            var configuracoes = DependencyResolver.Current.GetService<IConfiguracoes>();
            if (Proposta.TipoEmprestimo.Pronaf && Proposta.AnaliseSureg.ReceitaAnualBruta > configuracoes.LimiteDeReceitaAnualBrutaParaPronaf)
                throw new ExpectedException($"RAB para PRONAF não pode ser superior a {configuracoes.LimiteDeReceitaAnualBrutaParaPronaf:c2}");

            if (Proposta.TipoEmprestimo.Pronamp && Proposta.AnaliseSureg.ReceitaAnualBruta > configuracoes.LimiteDeReceitaAnualBrutaParaPronamp)
                throw new ExpectedException($"RAB para PRONAMP não pode ser superior a {configuracoes.LimiteDeReceitaAnualBrutaParaPronamp:c2}");

            // For example, on any day in March this gives the end of April. A harvest starting on
            // 10 April would be rejected because it falls before that date.
            DateTime dataMaximaDeSeguros = DateTime.Now.AddMonths(1).GetLastDayOfMonth();

            if (Proposta.TipoEmprestimo.ValidarRegraDoMcr && Proposta.DataInicialDeColheita != null && dataMaximaDeSeguros > Proposta.DataInicialDeColheita)
                throw new ExpectedException("Não pode ser contratado, haja vista que não há tempo hábil para ser feita a fiscalização de acordo com as regras do MCR!");

            ValidarMatriculas();
            ValidarSobreposicaoDeMatriculas();

            // Loaded once and reused for every attachment, so the database is queried a single
            // time for the mandatory, active checkbox fields.
            var camposObrigatorios = BancoDados.GetDataContext().Campos
                                        .Where(q => q.Obrigatorio && q.Ativo && q.TipoDeCampo == (int)TipoDeCampo.CaixaDeSelecao)
                                        .ToList();

            foreach (var anexo in Proposta.Anexos())
            {
                var camposObrigatoriosDoAnexo = camposObrigatorios.Where(q => q.IdAnexoNecessario == anexo.IdAnexoNecessario)
                                                                  .Select(q => q.Id);

                // An unchecked checkbox is stored with the text "false". Only answers to this
                // attachment's mandatory active checkbox fields count.
                var erros = anexo.Respostas.Where(resposta => resposta.Campo.Obrigatorio 
                                                                    && camposObrigatoriosDoAnexo.Contains(resposta.IdCampo) 
                                                                    && resposta.Campo.Ativo 
                                                                    && resposta.Campo.Tipo == TipoDeCampo.CaixaDeSelecao 
                                                                    && resposta.Descricao == "false")
                                                                    .ToList();
                // The wording is pluralised: two unchecked fields produce "Os campos ... não foram
                // verificados!". The first attachment with any unchecked field stops validation.
                var verificado = erros.Count() == 1 ? "O campo" : "Os campos";

                foreach (var erro in erros)
                    verificado += $"<br/> - {erro.Campo.Nome}";

                if (erros.Any())
                    throw new ExpectedException(
                        $"{verificado}<br/> do checklist do anexo <strong>{anexo.AnexoNecessario.Descricao} - {anexo.DescricaoCompleta} ({anexo.Id})</strong> não {((erros.Count() == 1) ? "foi" : "foram")} verificado{((erros.Count() > 1) ? "s" : "")}!");
            }


            if (!await AnexosEstaoPreparados())
                throw new ExpectedException("Para aprovar é necessário que todos os anexos estejam aprovados ou marcados como pendência!");

            await new ValidacaoDeMotivosParaAnexosPendentes(Proposta).ExecutarAsync();

            ValidarDatasDePlantioEColheita();
        }

        private void ValidarDatasDePlantioEColheita()
        {
            // If either date is null the comparison is false, so missing dates pass here. Missing
            // planting or harvest dates are handled in ValidarSobreposicaoDeMatriculas.
            if (Proposta.DataInicialDePlantio > Proposta.DataFinalDePlantio)
                throw new ExpectedException("A data inicial de plantio não pode ser maior que a data final");
            if (Proposta.DataInicialDeColheita > Proposta.DataFinalDeColheita)
                throw new ExpectedException("A data inicial de colheita não pode ser maior que a data final");
        }

        private void ValidarCedulaDoProdutorRural()
        {
            var specification = new CedulaDoProdutorRuralDeveSerValida(CedulaDoProdutorRural.Proposta);

            // The specification's message is converted from newlines to HTML line breaks before it
            // is shown.
            if (!specification.IsSatisfiedBy())
                throw new ExpectedException(specification.ErrorMessage().Nl2Br());
        }

        private void ValidarMatriculas()
        {
            // Nothing is checked when there is no analysis or the free-text field is null.
            if (Proposta.AnaliseSureg?.ImoveisBeneficiados == null) return;

            var imoveisBeneficiados = Proposta.AnaliseSureg.ImoveisBeneficiados;
            // Registered numbers are reduced to digits and converted to integers so they compare
            // with the numbers cited in the text. For example, "0012.345" becomes 12345.
            var matriculas = Proposta.AnaliseTecnicaMatriculas.Select(q => q.Matricula.Numero.OnlyNumbers().ToInt()).ToList();
            var citadas = _regexMatricula.Matches(imoveisBeneficiados).Cast<Match>().Select(q => Regex.Replace(q.Value, "[^0-9]", "").ToInt()).ToList();

            foreach(var matricula in matriculas)
            {
                // Every registered registration must appear in the free text with one of the
                // prefixes *M, **M or ##M followed by its number, with or without dots.
                if(!imoveisBeneficiados.Contains($"*M{matricula}") && !imoveisBeneficiados.Contains($"**M{matricula}") && !imoveisBeneficiados.Contains($"##M{matricula}") && !citadas.Contains(matricula))
                    throw new ExpectedException($"A matrícula {matricula} não foi referenciada no campo Imóveis beneficiados");
            }

            // This is the reverse check: every number cited in the text must belong to a
            // registered entry.
            foreach(Match matchMatricula in _regexMatricula.Matches(Proposta.AnaliseSureg.ImoveisBeneficiados))
            {
                var matricula = Regex.Replace(matchMatricula.Value, "[^0-9]", "").ToInt();

                if (!matriculas.Contains(matricula))
                    throw new ExpectedException($"A matrícula {matricula} foi referenciada no campo Imóveis beneficiados, mas não foi cadastrada");
            }



        }

        private void ValidarSobreposicaoDeMatriculas()
        {
            // A written opinion on the area overlap skips the whole check. So do a missing
            // subculture and a crop type that does not ask for a planting date.
            if (!string.IsNullOrWhiteSpace(Proposta.AnaliseSureg?.ParecerParaSobreposicaoDeArea)) return;
            if (Proposta.TipoSubcultura == null) return;
            if (!Proposta.TipoSubcultura.TipoCultura.SolicitarDataPlantio) return;
            
            if (Proposta.DataInicialDePlantio == null || Proposta.DataFinalDeColheita == null)
                throw new ExpectedException($"Possível sobreposição, data de plantio e colheita não fornecidos, fale com seu coordenador");

            // Years before 2000 are treated as invalid input rather than checked for overlap.
            if(((DateTime)Proposta.DataInicialDePlantio).Year < 2000)
                throw new ExpectedException($"A data de plantio {Proposta.DataInicialDePlantio.ToShortDateString()} é inválida");
            if (((DateTime)Proposta.DataFinalDeColheita).Year < 2000)
                throw new ExpectedException($"A data de colheita {Proposta.DataFinalDeColheita.ToShortDateString()} é inválida");


            bool matriculaComSobreposicao = false;
            var mensagens = new List<string>();
            // The key "office_number" identifies a registration across proposals, and it is built
            // the same way as in the query below.
            var matriculasDaProposta = Proposta.AnaliseTecnicaMatriculas.Select(q => $"{q.Matricula.IdOficio}_{q.Matricula.Numero}").ToList();
            foreach (var analiseTecnicaMatricula in Proposta.AnaliseTecnicaMatriculas)
            {
                var areaPropriedade = analiseTecnicaMatricula.Matricula.AreaTotal;
                // Sums this entry's area with the other entries of the same registration within
                // this proposal. For example, total 100, with entries of 60 and 50, gives 110 and
                // throws at once. The cast to decimal? lets an empty sum become 0 instead of
                // failing.
                var areaFinanciada = (Proposta.AnaliseTecnicaMatriculas.ToList()
                                                                      .Where(q => q.Id != analiseTecnicaMatricula.Id && q.Matricula.IdOficio == analiseTecnicaMatricula.Matricula.IdOficio && 
                                                                            q.Matricula.Numero == analiseTecnicaMatricula.Matricula.Numero)
                                                                      .Sum(q => (decimal?)q.AreaFinanciada) ?? 0) + analiseTecnicaMatricula.AreaFinanciada;

                if (areaFinanciada > areaPropriedade)
                {
                    mensagens.Add("Essa proposta contem matrículas com sobreposição");
                    mensagens.Add($"A matrícula {analiseTecnicaMatricula.Matricula.Numero} tem uma área financiada ({areaFinanciada:n2}) " +
                                  $"maior que a area total ({analiseTecnicaMatricula.Matricula.AreaTotal:n2}). ");
                    throw new ExpectedException(string.Join("<br/>", mensagens));
                }
            }

            // Candidates are other analysed proposals whose planting-to-harvest window overlaps
            // this one's window, wholly or in part, and that share at least one registration
            // (office id + number).
            var result = Db.Propostas.Where(q =>
                        q.AnaliseSureg != null &&
                        q.Id != Proposta.Id &&
                        q.DataInicialDePlantio != null &&
                        q.DataFinalDeColheita != null &&
                        q.DataFinalDeColheita >= Proposta.DataInicialDePlantio &&
                        q.DataInicialDePlantio <= Proposta.DataFinalDeColheita &&
                        q.AnaliseTecnicaMatriculas.Select(atm => atm.Matricula.IdOficio + "_" + atm.Matricula.Numero).Any(atm => matriculasDaProposta.Contains(atm))
                    );

            // Unlike the first loop, this loop collects every overlapping registration before
            // throwing once. The messages list is still empty here, because the first loop throws
            // as soon as it adds anything.
            foreach (var analiseTecnicaMatricula in Proposta.AnaliseTecnicaMatriculas)
            {
                var areaPropriedade = analiseTecnicaMatricula.Matricula.AreaTotal;

                // The candidate query is deferred, so it runs against the database again for each
                // registration.
                var matriculasDeOutrasPropostas = result.SelectMany(q => q.AnaliseTecnicaMatriculas)
                                                        .Where(q => q.Matricula.IdOficio == analiseTecnicaMatricula.Matricula.IdOficio && q.Matricula.Numero == analiseTecnicaMatricula.Matricula.Numero);

                var areaFinanciada = matriculasDeOutrasPropostas.Sum(q => (decimal?)q.AreaFinanciada) ?? 0;

                // For example, area 100, 70 financed in overlapping proposals and 40 here gives
                // 110, which flags the registration.
                if (areaFinanciada + analiseTecnicaMatricula.AreaFinanciada > areaPropriedade)
                {
                    mensagens.Add($"A matrícula {analiseTecnicaMatricula.Matricula.Numero} está com possível sobreposição");
                    // Grouping by proposal lists each other proposal's id once, even if it uses
                    // the registration in several entries.
                    mensagens.Add($"Propostas que contem essa matrícula: {string.Join(", ", matriculasDeOutrasPropostas.GroupBy(q => q.Proposta).Select(q => q.Key.Id))}");
                    matriculaComSobreposicao = true;
                }
            }

            if (matriculaComSobreposicao)
            {
                mensagens.Add("Fale com seu coordenador!");
                throw new ExpectedException(string.Join("<br/>", mensagens));
            }
        }

        private bool AnaliseEfetuada()
        {
            return Proposta.AnaliseSureg != null;
        }

        protected override async Task Acao()
        {
            // The scope suppresses any ambient transaction and lets the scope flow across awaits.
            // Complete is reached only if SubmitChanges succeeds.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Suppress, TransactionScopeAsyncFlowOption.Enabled))
            {
                // The status change, the send date and the checkout release are saved together by
                // the single SubmitChanges call below.
                Proposta.SetStatus(StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro);
                Proposta.AnaliseSureg.DataEnviadoCelulaDigitacao = _hoje;
                PropostaCheckoutHelper.LiberarCheckout(Proposta);
                Db.SubmitChanges();

                scope.Complete();
            }

            await Task.CompletedTask;
        }

        protected override AcaoEnviarEmailDeNotificacao Notificacao()
        {
            // The message goes to the users of the proposal's collaborator and of its agronomist.
            return new AcaoEnviarEmailDeNotificacao(Proposta,
                $"Proposta nº {Proposta.Id} do associado {Proposta.Associado.Nome} foi encaminhada para Célula de Digitação",
                 new[] { Proposta.Colaborador.Usuario, Proposta.TecnicoAgronomo.Usuario });
        }
    }
}
