/*
 * Extension methods on Proposta that answer lifecycle questions and build descriptive text. They
 * cover status-group membership, which user may act (edit, cancel, forward, analyse, approve), a
 * checkout lock held by one collaborator, and sentences describing the financed object,
 * guarantees, properties, version and status. Most predicates compare proposta.Status with groups
 * in StatusDaPropostaAgrupado or test whether related entities exist. Permission checks are built
 * by composing these, so changing a small predicate such as EstaEmEdicao changes every permission
 * built on it. Checkout and LiberarCheckout are the only methods that assign fields, and the
 * DeveEstar* methods throw instead of returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using IronBug.Helpers;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Helpers
{
    public static class PropostaHelper
    {
        /// <summary>
        /// A zero or negative Id is treated as a proposal that has not been persisted yet.
        /// </summary>
        public static bool EhNova(this Proposta proposta)
        {
            return proposta.Id <= 0;
        }
        /// <summary>
        /// Ownership is decided by comparing IdColaborador with the user's own Id.
        /// </summary>
        public static bool FoiCriadaPor(this Proposta proposta, Usuario usuario)
        {
            return proposta.IdColaborador == usuario.Id;
        }
        public static DateTime DataRealDeCriacao(this Proposta proposta)
        {
            // The list is seeded with the proposal's own date, so Min never runs on an empty
            // sequence when there are no histories; any history dated earlier wins.
            var datas = new List<DateTime>() { proposta.DataCriacao };
            datas.AddRange(proposta.HistoricosDaProposta.Select(q => q.DataCriacao));
            return datas.Min();
        }
        /// <summary>
        /// Builds one sentence such as "Custeio para 12,50 hectares de Soja, a ser cultivado no
        /// município de A/UF e município de B/UF." It returns an empty string when neither a
        /// culture nor a subculture is set.
        /// </summary>
        public static string ObjetoFinanciado(this Proposta proposta)
        {
            if (proposta.TipoDeCultura == null && proposta.TipoDeSubcultura == null)
                return string.Empty;

            var safra = "";
            if (proposta.DadosDaProposta != null && !string.IsNullOrWhiteSpace(proposta.DadosDaProposta.Safra))
            {
                safra = ", safra " + proposta.DadosDaProposta.Safra;
            }

            // The city comes from the matrícula and falls back to its registry office's city when
            // the matrícula has none; only Matricula.Cidade is null-guarded.
            var municipios = string.Join(", ", proposta.AnalisesTecnicaMatriculas.Select(q => "município de " + (q.Matricula.Cidade?.Nome ?? q.Matricula.Oficio.Cidade.Nome) + "/" + (q.Matricula.Cidade?.Uf ?? q.Matricula.Oficio.Cidade.Uf)));
            // Joining with ", " and then replacing the last comma with " e" turns three items into
            // "A, B e C"; a single item has no comma and stays as is.
            if (municipios.LastIndexOf(',') > -1)
            {
                municipios = municipios.ReplaceLastOccurance(",", " e");
            }

            // The early return guarantees at least one of the two is set, so when TipoDeCultura is
            // null the subculture is not null here.
            var tipoDeCultura = proposta.TipoDeCultura ?? proposta.TipoDeSubcultura.TipoDeCultura;

            var ehPecuaria = tipoDeCultura.Pecuaria;
            var areaFinanciada = proposta.AnalisesTecnicaMatriculas.Sum(q => q.AreaFinanciada);
            // Livestock quantities are truncated to an integer (12.7 becomes "12"). Other
            // quantities use "n2", two decimals in the current culture's number format.
            var qtd = ehPecuaria ? ((int)areaFinanciada).ToString() : areaFinanciada.ToString("n2");

            // Agricultural cultures use the singular "ser cultivado"; all others use the plural
            // "serem alocados".
            var destino = tipoDeCultura.Agricola ? "ser cultivado" : "serem alocados";
            // The loan type description is lowercased and collapsed to "Investimento" or "Custeio"
            // when it contains either word, with "investimento" tested first; otherwise the whole
            // lowercased description is used.
            var descricaoEmprestimo = proposta.TipoDeEmprestimo.Descricao.ToLower();
            if (descricaoEmprestimo.Contains("investimento"))
                descricaoEmprestimo = "Investimento";
            else if (descricaoEmprestimo.Contains("custeio"))
                descricaoEmprestimo = "Custeio";

            return $"{descricaoEmprestimo} para {qtd} {tipoDeCultura.UnidadeMedida} de {tipoDeCultura.Descricao}{safra}, a {destino} no {municipios}.";
        }
        public static string GarantiasOferecidas(this Proposta proposta)
        {
            // Uses the same join-then-replace pattern as the municipalities; with no guarantees
            // the result is an empty string.
            var garantias = string.Join(", ", proposta.Garantias.Select(q => q.TipoDeGarantia.Descricao));
            if (garantias.LastIndexOf(',') > -1)
            {
                garantias = garantias.ReplaceLastOccurance(",", " e");
            }
            return garantias;
        }
        public static string ImoveisBeneficiados(this Proposta proposta)
        {
            // Writes one line per matrícula with AppendLine, so a non-empty result ends with a
            // newline. City and state come from the registry office here, not from the matrícula.
            var sb = new StringBuilder();
            foreach (var analiseTecnicaMatricula in proposta.AnalisesTecnicaMatriculas)
            {
                var matricula = analiseTecnicaMatricula.Matricula;
                var oficio = matricula.Oficio;
                // The matrícula number fills both the "*M" prefix and the "conforme matricula"
                // slot.
                sb.AppendLine(string.Format("*M{0} com área total de {1} hectares, situado no municipio de {2}-{3}, conforme matricula {4}, do {5}", matricula.Numero, matricula.AreaTotal, oficio.Cidade.Nome, oficio.Cidade.Uf, matricula.Numero, oficio.Descricao));
            }
            return sb.ToString();
        }
        public static bool EstaEmCheckout(this Proposta proposta)
        {
            // The lock is represented only by IdColaboradorCheckout; DataCheckout is not
            // consulted.
            return proposta.IdColaboradorCheckout.HasValue;
        }
        public static bool EstaEmCheckoutCom(this Proposta proposta, Usuario usuario)
        {
            // When no one holds the lock the nullable comparison is false, so an unlocked proposal
            // is never "in checkout with" anyone.
            return proposta.IdColaboradorCheckout == usuario.Id;
        }
        private static void DeveEstarEmCheckout(this Proposta proposta)
        {
            // Throws a plain Exception when no collaborator holds the lock.
            if (!proposta.EstaEmCheckout())
                throw new Exception("Proposta não está checkout!");
        }
        public static void LiberarCheckout(this Proposta proposta)
        {
            // Releasing does not check who holds the lock, and releasing an unlocked proposal is a
            // no-op.
            if (!proposta.EstaEmCheckout())
                return;

            proposta.DataCheckout = null;
            proposta.IdColaboradorCheckout = null;
        }
        public static void Checkout(this Proposta proposta, Usuario usuario)
        {
            // The role check runs before the lock check.
            usuario.DeveSerColaborador();
            // A proposal held by another user cannot be checked out. Otherwise the holder is set
            // to this user with the current time.
            if (proposta.EstaEmCheckout() && !proposta.EstaEmCheckoutCom(usuario))
                throw new Exception("Proposta já está em checkout!");

            // A holder checking out again passes the guard, and only DataCheckout is refreshed,
            // using local time.
            proposta.DataCheckout = DateTime.Now;
            proposta.IdColaboradorCheckout = usuario.Id;
        }
        public static bool EstaEmEdicao(this Proposta proposta)
        {
            return StatusDaPropostaAgrupado.Edicao.Contains(proposta.Status);
        }
        public static bool EstaEmAnaliseTecnica(this Proposta proposta)
        {
            return StatusDaPropostaAgrupado.AnaliseTecnica.Contains(proposta.Status);
        }
        public static bool EstaEmAnaliseSureg(this Proposta proposta)
        {
            // Sureg analysis here also includes DevolvidoDaRegularizacaoDeAnexo. DeveEstarNaSureg
            // does not add it, so a proposal in that status passes this check but fails that
            // guard.
            var statusList = StatusDaPropostaAgrupado.AnaliseSureg.ToList();
            statusList.Add(StatusDaProposta.DevolvidoDaRegularizacaoDeAnexo);
            return statusList.Contains(proposta.Status);
        }
        public static bool EstaEmAnaliseDoCoordenador(this Proposta proposta)
        {
            return proposta.Status == StatusDaProposta.AlcadaCoordenador;
        }
        public static bool EstaEmAnaliseCelulaDigitacao(this Proposta proposta)
        {
            return StatusDaPropostaAgrupado.AnaliseCelulaDigitacao.Contains(proposta.Status);
        }
        public static bool EstaComRecursoLiberado(this Proposta proposta, bool deve = false)
        {
            // Release is read from the kit's DataRecursoLiberado, not from Status; a proposal
            // without a kit counts as not released.
            var estaComRecursoLiberado = proposta.Kit?.DataRecursoLiberado != null;
            // With deve set to true, a proposal that is not released throws instead of returning
            // false.
            if (deve && !estaComRecursoLiberado)
                throw new Exception("Não está com recurso liberado!");
            return estaComRecursoLiberado;
        }
        public static bool EstaComKitFinalizado(this Proposta proposta)
        {
            return StatusDaPropostaAgrupado.KitFinalizado.Contains(proposta.Status);
        }
        public static bool EstaComKitLiberado(this Proposta proposta)
        {
            return StatusDaPropostaAgrupado.KitLiberado.Contains(proposta.Status);
        }
        public static bool EstaAguardandoLiberacaoDoKit(this Proposta proposta)
        {
            return StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit.Contains(proposta.Status);
        }
        public static bool EstaAguardandoRetornoParaConcluirKit(this Proposta proposta, Usuario usuario)
        {
            // Combines two role checks on the user with the KitAdicionalLiberado status.
            return usuario.EhColaborador() && usuario.EhResponsavelPelaFormalizacao() && proposta.Status == StatusDaProposta.KitAdicionalLiberado;
        }
        public static bool EstaAguardandoAtualizacaoCadastro(this Proposta proposta)
        {
            return proposta.Status == StatusDaProposta.CelulaDigitacaoAguardandoAtualizacaoCadastro;
        }
        public static bool EstaAguardandoEnvioParaAnaliseDeCredito(this Proposta proposta)
        {
            return proposta.Status == StatusDaProposta.AguardandoEnvioParaAnaliseDeCredito;
        }
        public static bool EstaAguardandoCadastroDaOperacao(this Proposta proposta)
        {
            return proposta.Status == StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao;
        }
        public static bool PodeEditar(this Proposta proposta, Usuario usuario)
        {
            // Only the creator may edit, and only while the status is in the edit group.
            return proposta.EstaEmEdicao() && proposta.FoiCriadaPor(usuario);
        }
        public static bool PodeExcluir(this Proposta proposta, Usuario usuario)
        {
            // Deletion also requires that neither a technical nor a Sureg analysis exists.
            return proposta.PodeEditar(usuario) && !proposta.PassouPorAnalise();
        }
        public static bool PodeCancelar(this Proposta proposta, Usuario usuario)
        {
            // Any revenda blocks cancelling even for administrators, because this test runs before
            // the administrator check.
            if (proposta.Revendas.Any()) return false;
            if (usuario.EhAdministrador()) return true;
            // A non-administrator must be the creator and the proposal must already have an
            // analysis. It must then be in edit or in one of three waiting statuses.
            return proposta.FoiCriadaPor(usuario) &&
                    proposta.PassouPorAnalise() &&
                    (
                        proposta.EstaEmEdicao() ||
                        proposta.EstaAguardandoAtualizacaoCadastro() ||
                        proposta.EstaAguardandoEnvioParaAnaliseDeCredito() ||
                        proposta.EstaAguardandoCadastroDaOperacao()
                    );
        }
        public static bool PodeEncaminharParaAnaliseTecnica(this Proposta proposta, Usuario usuario)
        {
            // Requires the printed request and a technician stage that is requested by the loan
            // type, has a technician assigned and is not skipped.
            return proposta.PodeEditar(usuario) && proposta.ImprimiuSolicitacao && proposta.VerificarSeTecnicoPoderaAnalisarProposta();
        }
        public static bool PodeEncaminharParaSureg(this Proposta proposta, Usuario usuario)
        {
            var ehColaborador = usuario.EhColaborador();
            var estaEmEdicao = proposta.EstaEmEdicao();
            var estaEmAnaliseSureg = proposta.EstaEmAnaliseSureg();
            var possuiTecnico = proposta.TecnicoAgronomo != null;
            // The order matters. A proposal already in Sureg analysis or without a printed request
            // is rejected before any role is looked at.
            if (estaEmAnaliseSureg)
                return false;

            if (!proposta.ImprimiuSolicitacao)
                return false;

            // A collaborator in edit may forward directly when no technician is attached or the
            // technician stage is skipped. This tests the TecnicoAgronomo navigation rather than
            // IdTecnicoAgronomo.
            if (ehColaborador && estaEmEdicao && (!possuiTecnico || proposta.PularFaseDoTecnico))
            {
                return true;
            }

            // Otherwise a technical analysis must already exist.
            return ehColaborador && estaEmEdicao && proposta.PossuiAnaliseTecnica();
        }
        public static bool PodeConcluirKitAdicional(this Proposta proposta, Usuario usuario, bool forcarImpressao = true)
        {
            // With forcarImpressao false the print check is skipped; because of short-circuiting,
            // Kit is only dereferenced when it is true.
            return usuario.EhResponsavelPelaFormalizacao() && proposta.Status == StatusDaProposta.KitAdicionalLiberado && (!forcarImpressao || proposta.Kit.ArquivoUnicoImpresso());
        }
        public static bool EstaComKitConcluido(this Proposta proposta)
        {
            return StatusDaPropostaAgrupado.KitConcluido.Contains(proposta.Status);
        }
        public static bool PodeFinalizarKit(this Proposta proposta, Usuario usuario)
        {
            return usuario.EhResponsavelPelaFormalizacao() && proposta.EstaComKitConcluido();
        }
        /// <summary>
        /// Returns the same proposal so the guard can be chained.
        /// </summary>
        public static Proposta DeveEstarEmAnaliseCelulaDigitacao(this Proposta proposta)
        {
            if (!proposta.EstaEmAnaliseCelulaDigitacao())
            {
                throw new Exception("Essa proposta não está na célula de digitação");
            }
            return proposta;
        }
        public static Proposta DeveEstarNaSureg(this Proposta proposta)
        {
            // Checks only the AnaliseSureg group, without the extra status that EstaEmAnaliseSureg
            // accepts.
            if (!StatusDaPropostaAgrupado.AnaliseSureg.Contains(proposta.Status))
            {
                throw new Exception("A proposta não está em analise da Sureg");
            }
            return proposta;
        }
        public static Proposta DeveEstarAguardandoLiberacaoDoKit(this Proposta proposta)
        {
            if (!StatusDaPropostaAgrupado.AguardandoLiberacaoDoKit.Contains(proposta.Status))
                throw new Exception("O kit não está aguardando liberação");
            return proposta;
        }
        /// <summary>
        /// For example, Id 42 with Versao 3, no technical analysis and Sureg version 2 gives
        /// "42.3.2".
        /// </summary>
        public static string VersaoFormatada(this Proposta proposta)
        {
            var versaoFormatada = new StringBuilder();
            versaoFormatada.Append(proposta.Id);
            var versoes = new int?[] { proposta.Versao, proposta.AnaliseTecnica?.Versao, proposta.AnaliseSureg?.Versao };
            // Null and zero versions are skipped because null > 0 is false. Positions therefore
            // collapse, and a dot suffix does not say which analysis it came from.
            foreach (var versao in versoes.Where(v => v > 0))
            {
                versaoFormatada.AppendFormat(".{0}", versao);
            }
            return versaoFormatada.ToString();
        }
        public static string StatusPropostaDescricao(this Proposta proposta, Usuario usuario)
        {
            string statusProposta = null;

            // Cancelled proposals get a label from the role of the first revenda's
            // UsuarioQueCancelou, once any revenda has a cancellation date.
            if (proposta.Status == StatusDaProposta.Cancelado)
            {
                if (proposta.Revendas.Select(q => q.DataDeCancelamento).Any(dataDeCancelamento => dataDeCancelamento != null))
                {
                    var revenda = proposta.Revendas.First();
                    // Roles are tested as seller, then collaborator, then Sureg analyst; the last
                    // two give the same text.
                    if (revenda.UsuarioQueCancelou.EhVendedor())
                        return "Cancelada pela revenda";
                    if (revenda.UsuarioQueCancelou.EhColaborador())
                        return "Cancelada pela agência";
                    if (revenda.UsuarioQueCancelou.EhAnalistaSureg())
                        return "Cancelada pela agência";
                    return "Cancelada";
                }
            }

            // A technician is checked before a collaborator, so a user with both roles gets the
            // technician label.
            if (usuario.EhTecnico())
            {
                statusProposta = proposta.StatusPropostaDescricao(usuario.TecnicoAgronomo);
            }
            else if (usuario.EhColaborador())
            {
                statusProposta = proposta.StatusPropostaDescricao(usuario.Colaborador);
            }

            // A null from the role-specific overloads, or a user with neither role, falls back to
            // the status display name.
            return statusProposta ?? proposta.Status.DisplayName();
        }
        internal static string StatusPropostaDescricao(this Proposta proposta, TecnicoAgronomo tecnicoAgronomo)
        {
            // Released funds take priority over status. Statuses outside the group visible to
            // technicians are shown as "Análise sede", and null tells the caller to use the
            // default.
            if (proposta.EstaComRecursoLiberado())
                return "Recurso liberado";
            if (!StatusDaPropostaAgrupado.VisiveisAoTecnico.Contains(proposta.Status))
                return "Análise sede";
            return null;
        }
        internal static string StatusPropostaDescricao(this Proposta proposta, Colaborador colaborador)
        {
            // Passes the collaborator's Usuario, so the role checks in
            // EstaAguardandoRetornoParaConcluirKit apply to that account; this overload never
            // returns null.
            if (proposta.EstaAguardandoRetornoParaConcluirKit(colaborador.Usuario))
                return "Aguardando retorno";
            return proposta.Status.DisplayName();
        }
        public static bool PossuiKit(this Proposta proposta)
        {
            return proposta.Kit != null;
        }
        public static bool PossuiTermoDeQuitacao(this Proposta proposta)
        {
            return proposta.TermoDeQuitacao != null;
        }
        public static bool PossuiAnaliseTecnica(this Proposta proposta)
        {
            return proposta.AnaliseTecnica != null;
        }
        public static bool PossuiRevenda(this Proposta proposta)
        {
            return proposta.Revendas.Any();
        }
        public static bool PossuiPrePropostaDoLojista(this Proposta proposta)
        {
            return proposta.PrePropostasDoLojista.Any();
        }
        public static bool PossuiAnaliseSureg(this Proposta proposta)
        {
            return proposta.AnaliseSureg != null;
        }
        public static bool PossuiCedulaDoProdutorRural(this Proposta proposta)
        {
            return proposta.CedulaDoProdutorRural != null;
        }
        public static bool PassouPorAnalise(this Proposta proposta)
        {
            // Either analysis counts; PodeExcluir and PodeCancelar use this in opposite
            // directions.
            return proposta.PossuiAnaliseTecnica() || proposta.PossuiAnaliseSureg();
        }
        public static bool PodeGerarTermoDeQuitacao(this Proposta proposta, Usuario usuario)
        {
            // A term can be generated only once, and only after the kit was printed or has
            // history; then the user's role decides.
            if (proposta.TermoDeQuitacao == null && proposta.Kit != null && (proposta.Kit.DataImpresso.HasValue || proposta.Kit.HistoricosDoKit.Any()))
            {
                return usuario.EhResponsavelPelaFormalizacao();
            }
            return false;
        }
        public static bool PodeImprimirTermoDeQuitacao(this Proposta proposta, Usuario usuario)
        {
            return proposta.TermoDeQuitacao != null && usuario.EhResponsavelPelaFormalizacao();
        }
        public static bool PossuiAnaliseCelulaDigitacao(this Proposta proposta)
        {
            return proposta.AnaliseCelulaDigitacao != null;
        }
        public static List<Anexo> Anexos(this Proposta proposta)
        {
            // Annexes of the proposal, its technical analysis and all its revendas are merged.
            var anexos = proposta.PropostaAnexos.Select(p => p.Anexo);

            if (proposta.PossuiAnaliseTecnica())
            {
                // Union drops repeated Anexo items using the default equality for Anexo; the query
                // is lazy until ToList.
                anexos = anexos.Union(proposta.AnaliseTecnica.AnalisesTecnicaAnexo.Select(a => a.Anexo));
            }

            if (proposta.Revendas.Any())
            {
                anexos = anexos.Union(proposta.Revendas.SelectMany(q => q.RevendasAnexo.Select(a => a.Anexo)));
            }

            return anexos.ToList();
        }
        public static bool Direcionada(this Proposta proposta, Domain.TiposDeEmprestimos.TipoDeEmprestimo tipoDeEmprestimo = null)
        {
            // The optional loan type lets callers test a type other than the stored one; any
            // revenda makes the proposal directed whatever the type.
            if (tipoDeEmprestimo == null)
                tipoDeEmprestimo = proposta.TipoDeEmprestimo;
            return proposta.Revendas.Any() || tipoDeEmprestimo.BndesPessoaJuridica || tipoDeEmprestimo.Bndes || tipoDeEmprestimo.RenovacaoSimplificada;
        }
        public static bool AstecSeraFinanciado(this Proposta proposta)
        {
            // AnaliseSureg is dereferenced without a check, so it must exist; an unset flag reads
            // as false.
            return proposta.AnaliseSureg.AstecSeraFinanciado.GetValueOrDefault();
        }
        public static decimal ValorDaAstec(this Proposta proposta)
        {
            int cemPorCento = 100;
            // Priority is the technical analysis value, then the Sureg value, then the percentage
            // of Valor. A null percentage or Valor makes the product null, and GetValueOrDefault
            // turns that into zero.
            return proposta.AnaliseTecnica?.ValorAstec
                                ?? proposta.AnaliseSureg?.ValorDaAstec
                                ?? (proposta.PorcentagemDaAstec / cemPorCento * proposta.Valor).GetValueOrDefault();
        }
        public static decimal PorcentagemDaAstec(this Proposta proposta)
        {
            // Inside this method proposta.PorcentagemDaAstec binds to the instance member, not to
            // this extension method, because instance members win over extensions; so it does not
            // recurse.
            return proposta.PorcentagemDaAstec ?? proposta.AnaliseTecnica?.PorcentagemAstec ?? decimal.Zero;
        }
        public static bool VerificarSeTecnicoPoderaAnalisarProposta(this Proposta proposta)
        {
            // All three conditions must hold: the loan type asks for technical analysis, a
            // technician is assigned and the stage is not skipped.
            return proposta.TipoDeEmprestimo.SolicitarAnaliseTecnica && proposta.PossuiTecnicoAgronomo() && !proposta.PularFaseDoTecnico;
        }
        public static string FinalidadeCompleta(this Proposta proposta)
        {
            // Without a code the result is null. A null name still produces "code - ".
            if (proposta.CodigoDaFinalidade == null) return null;
            return proposta.CodigoDaFinalidade + " - " + proposta.NomeDaFinalidade;
        }
        public static bool PossuiTecnicoAgronomo(this Proposta proposta)
        {
            return proposta.IdTecnicoAgronomo != null;
        }
        public static bool PossuiTipoDeCulturaOuTipoDeSubcultura(this Proposta proposta)
        {
            return proposta.IdTipoDeCultura != null || proposta.IdTipoSubcultura != null;
        }
        public static bool EhAgricola(this Proposta proposta)
        {
            // Resolves the culture like ObjetoFinanciado but null-safely, returning false when
            // neither culture nor subculture is loaded.
            var tipoDeCultura = proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura;
            if (tipoDeCultura == null) return false;
            return tipoDeCultura.Agricola;
        }
        public static bool EhPecuaria(this Proposta proposta)
        {
            var tipoDeCultura = proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura;
            if (tipoDeCultura == null) return false;
            return tipoDeCultura.Pecuaria;
        }
        public static bool SolicitarSafra(this Proposta proposta)
        {
            var tipoDeCultura = proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura;
            if (tipoDeCultura == null) return false;
            return tipoDeCultura.SolicitarSafra;
        }
        public static bool EhTecnicoDaProposta(this Proposta proposta, Usuario usuario)
        {
            // Compares IdTecnicoAgronomo with the user's Id.
            return proposta.IdTecnicoAgronomo == usuario.Id;
        }
        public static bool PodeEfetuarAnaliseTecnica(this Proposta proposta, Usuario usuario)
        {
            return proposta.EstaEmAnaliseTecnica() && proposta.EhTecnicoDaProposta(usuario);
        }
        public static bool PodeEfetuarAnaliseSureg(this Proposta proposta, Usuario usuario)
        {
            // A Sureg analyst may act while the proposal is unlocked or locked by that same user.
            return usuario.EhAnalistaSureg() && proposta.EstaEmAnaliseSureg() && (!proposta.EstaEmCheckout() || proposta.EstaEmCheckoutCom(usuario));
        }
        public static bool PodeDevolverParaEdicao(this Proposta proposta, Usuario usuario)
        {
            // Technicians return it through their own analysis. The second branch goes through
            // PodeEfetuarAnaliseSureg, so the user must be both a collaborator and a Sureg
            // analyst; together with EstaEmCheckout, that lock must be the user's own.
            return
                (usuario.EhTecnico() && proposta.PodeEfetuarAnaliseTecnica(usuario) && proposta.PossuiAnaliseTecnica()) ||
                (usuario.EhColaborador() && proposta.PodeEfetuarAnaliseSureg(usuario) && proposta.EstaEmCheckout() && proposta.PossuiAnaliseSureg());
        }
        public static bool PodeEncaminharParaAlcadaCoordendor(this Proposta proposta, Usuario usuario)
        {
            // Same as PodeAprovar, except that proposals with revendas cannot go to the
            // coordinator.
            if (proposta.Revendas.Any()) return false;
            return proposta.PodeEfetuarAnaliseSureg(usuario) && proposta.EstaEmCheckoutCom(usuario) && proposta.PossuiAnaliseSureg();
        }
        public static bool PodeAprovar(this Proposta proposta, Usuario usuario)
        {
            return proposta.PodeEfetuarAnaliseSureg(usuario) && proposta.EstaEmCheckoutCom(usuario) && proposta.PossuiAnaliseSureg();
        }
        public static bool EhPreAprovado(this Proposta proposta)
        {
            // A pre-approval record alone is not enough; its Aprovado flag must be true.
            return proposta.PreAprovado != null && proposta.PreAprovado.Aprovado;
        }
        public static bool PodeImprimirParecer(this Proposta proposta, Usuario usuario)
        {
            // The opinion can be printed by whoever may approve, unless the proposal is
            // pre-approved.
            return proposta.PodeAprovar(usuario) && !proposta.EhPreAprovado();
        }
        public static bool PodeEncaminharParaAguardandoRegularizacao(this Proposta proposta, Usuario usuario)
        {
            if (!proposta.PossuiAnaliseSureg()) return false;
            if (!proposta.Direcionada()) return false;
            // Statuses that require the annex to be regularised.
            var statuses = new[] { StatusDoAnexo.Devolvido, StatusDoAnexo.Pendencia, StatusDoAnexo.Reprovado };
            // Looks at every Sureg analysis recorded on each annex, while the next two checks look
            // only at the proposal's current AnaliseSureg.
            var temAnexoParaRegularizar = proposta.Anexos().Any(a => a.AnalisesSuregAnexo.Any(asa => statuses.Contains(asa.Status)));
            var temPendenciaDeAnexoNaoRegularizadaOuAnalisada =
                proposta.AnaliseSureg.AnalisesSuregAnexo.Any(q => q.Status != StatusDoAnexo.Aprovado);
            // All returns true for an empty list, so a Sureg analysis without annex entries counts
            // as fully analysed.
            var todosAnexosForamAnalisados = proposta.AnaliseSureg.AnalisesSuregAnexo.All(q => q.Status != StatusDoAnexo.NaoAnalisado);
            // An unfilled required-annex pendency qualifies on its own, without the three annex
            // conditions.
            var possuiPendenciaDoSureg = proposta.PendenciasDeAnexosNecessarios.Any(q => q.DataAnexado == null);
            return ((temAnexoParaRegularizar && temPendenciaDeAnexoNaoRegularizadaOuAnalisada && todosAnexosForamAnalisados) || possuiPendenciaDoSureg) && proposta.PodeEfetuarAnaliseSureg(usuario) && proposta.EstaEmCheckout() && proposta.PossuiAnaliseSureg();
        }
    }
}
