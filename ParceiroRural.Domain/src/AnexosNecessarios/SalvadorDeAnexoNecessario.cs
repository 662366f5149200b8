/*
 * Saves a required attachment built from a request and then brings three related sets in line with
 * the id lists the request carries. Those sets are the child attachments that point to it, its
 * guarantee type links and its loan type links. Salvar copies the request into instance fields and
 * runs every step in one transaction, saving the attachment first so later steps can use its Id.
 * Each set is updated by diff: stored ids missing from the request are unlinked or deleted, new
 * ids are added, and shared ids are left alone. The fields hold per-call state, so one instance
 * should not run two saves at once.
 */
using System.Linq;
using System.Data.Entity.Migrations;
using System.Transactions;
using IronBug.Context.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.AnexosNecessario;

namespace ParceiroRural.Domain.AnexosNecessarios;

internal sealed class SalvadorDeAnexoNecessario : ISalvadorDeAnexoNecessario
{
    private AnexoNecessario _anexoNecessario = null!;
    private readonly IParceiroRuralContext _context;
    /// <summary>
    /// These start as empty arrays and are replaced by the request's arrays in Iniciar.
    /// </summary>
    private int[] _idsDeAnexosNecessarios = [];
    private int[] _idsDeTiposDeGarantia = [];
    private int[] _idsDeTiposDeEmprestimo = [];

    public SalvadorDeAnexoNecessario(IParceiroRuralContext context) => _context = context;

    public void Salvar(AnexoNecessarioRequest viewModel)
    {
        // Iniciar only builds objects, so it runs before the transaction opens.
        Iniciar(viewModel);

        // The SaveChanges calls in the steps below commit as one unit. An exception in any step
        // skips Complete, and disposal rolls every step back.
        using var scope = new TransactionScope();

        // The following steps read _anexoNecessario.Id as a foreign key, so this save must come
        // first.
        SalvarAnexo();
        SalvarAnexosNecessarios();
        SalvarTiposDeGarantia();
        SalvarTiposDeEmprestimo();
        SalvarAnexoNecessario();

        scope.Complete();
    }

    private void SalvarAnexo()
    {
        _context.AnexosNecessarios.AddOrUpdate(_anexoNecessario);
        _context.SaveChanges();
    }

    private void SalvarAnexosNecessarios()
    {
        // Children are other attachments whose IdAnexoNecessario points to this one. Removing a
        // child only clears that pointer and does not delete the row.
        var filhosNaBase = _context.AnexosNecessarios.Where(q => q.IdAnexoNecessario == _anexoNecessario.Id);
        var idsFilhosNaBase = filhosNaBase.Select(q => q.Id);

        // Stored children {3, 5} with sent ids {5, 8} give idsARemover [3] and idsAAdicionar [8].
        // Child 5 is not touched.
        var idsARemover = idsFilhosNaBase.Except(_idsDeAnexosNecessarios).ToList();
        var idsAAdicionar = _idsDeAnexosNecessarios.Except(idsFilhosNaBase).ToList();
        
        foreach (var filho in filhosNaBase.Where(q => idsARemover.Contains(q.Id)))
        {
            filho.IdAnexoNecessario = null;
        }

        // A sent id is linked only if an attachment with that id exists, so an unknown id is
        // silently ignored.
        foreach (var filho in _context.AnexosNecessarios.Where(q => idsAAdicionar.Contains(q.Id)))
        {
            filho.IdAnexoNecessario = _anexoNecessario.Id;
        }
        
        _context.SaveChanges();
    }

    private void SalvarTiposDeGarantia()
    {
        var anexoNecessarioTiposDeGarantiaNoBanco = _context.AnexoNecessarioTiposDeGarantia.Where(q => q.IdAnexoNecessario == _anexoNecessario.Id);
        // These are the guarantee type ids currently linked to this attachment, loaded into memory
        // so they can be compared with the sent ids.
        var idsDeTiposDeGarantiaNoBanco = anexoNecessarioTiposDeGarantiaNoBanco.Select(q => q.TipoDeGarantia).Select(q => q.Id).ToList();
        var idsDeTiposDeGarantiaEnviados = _idsDeTiposDeGarantia;

        // Except returns distinct values, so a guarantee type sent twice adds one link row. Stored
        // {1, 2} with sent {2, 4} deletes the row for 1, inserts one for 4 and keeps 2.
        var idsARemover = idsDeTiposDeGarantiaNoBanco.Except(idsDeTiposDeGarantiaEnviados).ToList();
        var idsDeTiposDeGarantiaAAdicionar = idsDeTiposDeGarantiaEnviados.Except(idsDeTiposDeGarantiaNoBanco).ToList();

        _context.AnexoNecessarioTiposDeGarantia.RemoveRange(anexoNecessarioTiposDeGarantiaNoBanco.Where(q => idsARemover.Contains(q.IdTipoGarantia)));
        // New link rows get only the two foreign keys. Their own Id is left for the database to
        // assign.
        _context.AnexoNecessarioTiposDeGarantia.AddRange(idsDeTiposDeGarantiaAAdicionar.Select(id => new AnexoNecessarioTipoGarantia { IdTipoGarantia = id, IdAnexoNecessario = _anexoNecessario.Id }));
        _context.SaveChanges();
    }

    private void SalvarTiposDeEmprestimo()
    {
        var anexoNecessarioTiposDeEmprestimoNoBanco = _context.AnexoNecessarioTiposDeEmprestimo.Where(q => q.IdAnexoNecessario == _anexoNecessario.Id);
        // This works the same way as SalvarTiposDeGarantia but for loan type links: stored {7}
        // with sent {7, 9} only inserts a row for 9.
        var idsDeTiposDeEmprestimoNoBanco = anexoNecessarioTiposDeEmprestimoNoBanco.Select(q => q.TipoDeEmprestimo).Select(q => q.Id).ToList();
        var idsDeTiposDeEmprestimoEnviados = _idsDeTiposDeEmprestimo;

        var idsARemover = idsDeTiposDeEmprestimoNoBanco.Except(idsDeTiposDeEmprestimoEnviados).ToList();
        var idsDeTiposDeEmprestimoAAdicionar = idsDeTiposDeEmprestimoEnviados.Except(idsDeTiposDeEmprestimoNoBanco).ToList();

        _context.AnexoNecessarioTiposDeEmprestimo.RemoveRange(anexoNecessarioTiposDeEmprestimoNoBanco.Where(q => idsARemover.Contains(q.IdTipoEmprestimo)));
        _context.AnexoNecessarioTiposDeEmprestimo.AddRange(idsDeTiposDeEmprestimoAAdicionar.Select(id => new AnexoNecessarioTipoEmprestimo { IdTipoEmprestimo = id, IdAnexoNecessario = _anexoNecessario.Id }));
        _context.SaveChanges();
    }

    private void SalvarAnexoNecessario()
    {
        // The scalar fields are written again after the child and link steps, inside the same
        // transaction.
        _context.AnexosNecessarios.AddOrUpdate(_anexoNecessario);
        _context.SaveChanges();
    }

    private void Iniciar(AnexoNecessarioRequest viewModel)
    {
        // The entity is built from the request, not loaded from the database. Saving it therefore
        // writes every copied field with the request's value, replacing what was stored.
        _anexoNecessario = new AnexoNecessario
        {
            Id = viewModel.Id,
            IdAnexoNecessario = viewModel.IdAnexoNecessario,
            IdAnexoNecessarioSubstituto = viewModel.IdAnexoNecessarioSubstituto,
            Descricao = viewModel.Descricao,
            DescricaoParaContratacao = viewModel.DescricaoParaContratacao,
            DicaAoAnexar = viewModel.DicaAoAnexar,
            DicaParaOAnalista = viewModel.DicaParaOAnalista,
            PalavrasChaves = viewModel.PalavrasChaves,
            LocalUso = viewModel.LocalUso,
            Multiplo = viewModel.Multiplo,
            SolicitarVencimentoAoCadastrar = viewModel.SolicitarVencimentoAoCadastrar,
            SolicitarQuandoEmpregador = viewModel.SolicitarQuandoEmpregador,
            SolicitarJustificativaBacenVencido = viewModel.SolicitarJustificativaBacenVencido,
            Obrigatorio = viewModel.Obrigatorio,
            Ativo = viewModel.Ativo,
            Excluido = viewModel.Excluido,
            Ordem = viewModel.Ordem,
            AnosVencimento = viewModel.AnosVencimento,
            ObrigatorioPdf = viewModel.ObrigatorioPdf,
            AdicionarCodigoPropostaQuandoPdf = viewModel.AdicionarCodigoPropostaQuandoPdf,
            EnviarDuranteIntegracao = viewModel.EnviarDuranteIntegracao,
            DeveSerAnexadoAoKit = viewModel.DeveSerAnexadoAoKit,
            DeveSerAnexadoAoKitAssinaturaEletronica = viewModel.DeveSerAnexadoAoKitAssinaturaEletronica,
            DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro = viewModel.DeveSerAnexadoAImpressaoDoPdfCompostoDoProagro,
            VisivelNaCelulaDeDigitacao = viewModel.VisivelNaCelulaDeDigitacao,
            SolicitarEmissaoAoCadastrar = viewModel.SolicitarEmissaoAoCadastrar,
            SolicitarValorDaComprovacao = viewModel.SolicitarValorDaComprovacao,
            DicaEmAlertaParaDossie = viewModel.DicaEmAlertaParaDossie,
            ApresentarIndividualmenteNoKit = viewModel.ApresentarIndividualmenteNoKit,
            Finame = viewModel.Finame,
            DeveCopiarAoDuplicar = viewModel.DeveCopiarAoDuplicar,
            Tipo = viewModel.Tipo,
            FluxoAntigo = viewModel.FluxoAntigo
        };
        
        // These arrays are used as given by the diff steps. An empty array removes every existing
        // child and link of that kind.
        _idsDeAnexosNecessarios = viewModel.IdsDeAnexosNecessarios;
        _idsDeTiposDeGarantia = viewModel.IdsDeTiposDeGarantia;
        _idsDeTiposDeEmprestimo = viewModel.IdsDeTiposDeEmprestimo;
    }
}
