/*
 * Holds a loan type's persisted settings: interest values, term, resource types, operation type,
 * behaviour flags and its links to attachments, declarations, exception codes and purposes.
 * `Bndes` and `CedulaDeProdutorRural` are computed from `TipoDeOperacao` and cannot be set
 * directly. Collections start as empty `HashSet` instances. `SalvadorDeTipoDeEmprestimo` empties
 * `AnexoNecessarioTiposDeEmprestimo`, `CodigosDeExcecaoPelaCultura` and `Finalidades` before
 * storing the entity and then writes them separately. It leaves `DeclaracoesVinculadas` as it is.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.DeclaracoesVinculadas;
using ParceiroRural.Domain.Finalidades;

namespace ParceiroRural.Domain.TiposDeEmprestimos
{
    public class TipoDeEmprestimo
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public string Composicao { get; set; }
        public string Codigo { get; set; }
        public bool JurosAnual { get; set; }
        public decimal Juros { get; set; }
        public decimal JurosInadimplencia { get; set; }
        public int Prazo { get; set; }
        /// <summary>
        /// When this is null, the loan type has no interest indexer; when set, it pairs with the
        /// `IndexadorDeJuros` navigation property.
        /// </summary>
        public int? IdIndexadorJuros { get; set; }
        public TipoDeRecurso TipoDeRecurso { get; set; }
        public TipoDeRecurso TipoDeRecursoParaApresentacaoNaContratacao { get; set; }
        public decimal? JurosMinimo { get; set; }
        public bool Ativo { get; set; }
        public bool Excluido { get; set; }
        public bool NecessitaAutorizacaoPagamentoInsumos { get; set; }
        public bool UsadoNoCadastroDeProdutividade { get; set; }
        public bool PodeAcionarProagro { get; set; }
        /// <summary>
        /// This is derived from `TipoDeOperacao` on each read, unlike `BndesPessoaJuridica` just
        /// below, which is stored independently.
        /// </summary>
        public bool Bndes => TipoDeOperacao == TipoDeOperacao.Bndes;
        public bool BndesPessoaJuridica { get; set; }
        public bool SolicitarCultura { get; set; }
        public bool SolicitarAnaliseTecnica { get; set; }
        public bool Pronamp { get; set; }
        public bool Pronaf { get; set; }
        public bool RenovacaoSimplificada { get; set; }
        /// <summary>
        /// When this evaluates false, the saver resets `CedulaDeProdutorRuralJuridica` to false, so
        /// the legal-entity variant persists only for `Cpr` operations.
        /// </summary>
        public bool CedulaDeProdutorRural => TipoDeOperacao == TipoDeOperacao.Cpr;
        public bool CedulaDeProdutorRuralJuridica { get; set; }
        public bool ValidarRegraDoMcr { get; set; }
        public bool JurosLivre { get; set; }
        public bool MonitorarPrazoParaLiberarOperacao { get; set; }
        public bool PodeAutomatizar { get; set; }
        public TipoDeOperacao TipoDeOperacao { get; set; }
        public bool DeveEnviarEmailParaAutomacao { get; set; }
        public virtual IndexadorDeJuros IndexadorDeJuros { get; set; }
        /// <summary>
        /// The saver copies and clears this collection before the upsert and then adds only
        /// attachment ids that are not yet linked.
        /// </summary>
        public virtual ICollection<AnexoNecessarioTipoEmprestimo> AnexoNecessarioTiposDeEmprestimo { get; set; } = new HashSet<AnexoNecessarioTipoEmprestimo>();
        public virtual ICollection<DeclaracaoVinculada> DeclaracoesVinculadas { get; set; } = new HashSet<DeclaracaoVinculada>();
        public virtual ICollection<CodigoDeExcecaoPelaCultura> CodigosDeExcecaoPelaCultura { get; set; } = new HashSet<CodigoDeExcecaoPelaCultura>();
        /// <summary>
        /// Both enums are nullable, so "not set" is a distinct state from any enum value.
        /// </summary>
        public Enquadramento? Enquadramento { get; set; }
        public FinalidadeDoTipoDeEmprestimo? FinalidadeDoTipoDeEmprestimo { get; set; }
        /// <summary>
        /// Purposes are stored as copies holding only `Id`, `Codigo`, `Nome` and this loan type's
        /// id. Purposes already linked are not rewritten.
        /// </summary>
        public virtual ICollection<Finalidade> Finalidades { get; set; } = new HashSet<Finalidade>();
    }
}
