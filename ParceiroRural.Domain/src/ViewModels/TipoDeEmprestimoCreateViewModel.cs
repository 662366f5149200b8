/*
 * Builds a new TipoDeEmprestimo entity from the creation form's view model. Scalar fields are
 * copied one to one, and the three child collections are projected into new entity lists. The
 * result is a detached object graph whose lists do not share instances with the view model.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.TiposDeEmprestimos;

namespace ParceiroRural.Domain.ViewModels;

public sealed record TipoDeEmprestimoCreateViewModel : TipoDeEmprestimoViewModel
{
    /// <summary>
    /// Only each item's Id is used by Converter; every other field of the list items is ignored.
    /// </summary>
    public ICollection<AnexoNecessarioListViewModel> AnexosNecessarios { get; set; }

    /// <summary>
    /// CodigosDeExcecaoPelaCultura, Finalidades and AnexosNecessarios are all enumerated with LINQ
    /// Select, so none of them may be null. A null collection throws ArgumentNullException, while
    /// an empty one yields an empty list. Ids and foreign keys on the children are copied as given,
    /// so a new loan type with Id 0 keeps whatever parent ids the form sent.
    /// </summary>
    public static TipoDeEmprestimo Converter(TipoDeEmprestimoCreateViewModel viewModel)
    {
        // Each child list is materialized with ToList, so the entity owns its own List instances.
        // For attachments, only IdAnexoNecessario is filled on the join entity, taken from the
        // list item's Id; for example, attachments with Ids 4 and 9 produce two join rows pointing
        // to 4 and 9.
        return new TipoDeEmprestimo
        {
            Id = viewModel.Id,
            Descricao = viewModel.Descricao,
            Codigo = viewModel.Codigo,
            Composicao = viewModel.Composicao,
            JurosAnual = viewModel.JurosAnual,
            Juros = viewModel.Juros,
            JurosInadimplencia = viewModel.JurosInadimplencia,
            Prazo = viewModel.Prazo,
            IdIndexadorJuros = viewModel.IdIndexadorJuros,
            TipoDeRecurso = viewModel.TipoDeRecurso,
            TipoDeRecursoParaApresentacaoNaContratacao = viewModel.TipoDeRecursoParaApresentacaoNaContratacao,
            JurosMinimo = viewModel.JurosMinimo,
            Ativo = viewModel.Ativo,
            NecessitaAutorizacaoPagamentoInsumos = viewModel.NecessitaAutorizacaoPagamentoInsumos,
            UsadoNoCadastroDeProdutividade = viewModel.UsadoNoCadastroDeProdutividade,
            PodeAcionarProagro = viewModel.PodeAcionarProagro,
            BndesPessoaJuridica = viewModel.BndesPessoaJuridica,
            SolicitarCultura = viewModel.SolicitarCultura,
            SolicitarAnaliseTecnica = viewModel.SolicitarAnaliseTecnica,
            Pronamp = viewModel.Pronamp,
            Pronaf = viewModel.Pronaf,
            RenovacaoSimplificada = viewModel.RenovacaoSimplificada,
            CedulaDeProdutorRuralJuridica = viewModel.CedulaDeProdutorRuralJuridica,
            JurosLivre = viewModel.JurosLivre,
            MonitorarPrazoParaLiberarOperacao = viewModel.MonitorarPrazoParaLiberarOperacao,
            PodeAutomatizar = viewModel.PodeAutomatizar,
            DeveEnviarEmailParaAutomacao = viewModel.DeveEnviarEmailParaAutomacao,
            TipoDeOperacao = viewModel.TipoDeOperacao,
            Enquadramento = viewModel.Enquadramento,
            FinalidadeDoTipoDeEmprestimo = viewModel.FinalidadeDoTipoDeEmprestimo,
            CodigosDeExcecaoPelaCultura = viewModel.CodigosDeExcecaoPelaCultura
                .Select(q => new CodigoDeExcecaoPelaCultura
                {
                    Id = q.Id,
                    IdTipoDeEmprestimo = q.IdTipoDeEmprestimo,
                    IdTipoDeCultura = q.IdTipoDeCultura,
                    Codigo = q.Codigo
                })
                .ToList(),
            Finalidades = viewModel.Finalidades.Select(q => new Finalidade
            {
                Id = q.Id,
                IdTipoEmprestimo = q.IdTipoEmprestimo,
                Nome = q.Nome,
                Codigo = q.Codigo
            }).ToList(),
            AnexoNecessarioTiposDeEmprestimo = viewModel.AnexosNecessarios.Select(q => new AnexoNecessarioTipoEmprestimo
            {
                IdAnexoNecessario = q.Id,
            }).ToList()
        };
    }
}
