/*
 * Saves a grouping of required attachments together with its many-to-many links to those
 * attachments. Salvar keeps the grouping in instance fields and splits the attachment list off the
 * grouping. It saves the grouping first so its Id is known, then writes the links for that Id, all
 * inside one transaction. Because the fields hold per-call state, concurrent calls on one instance
 * would overwrite each other.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Migrations;
using System.Transactions;
using IronBug.Context.Helpers;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.AnexosNecessarios;

internal sealed class SalvadorDeAgrupamentoDeAnexoNecessario : ISalvadorDeAgrupamentoDeAnexoNecessario
{
    private readonly IParceiroRuralContext _context;
    private AgrupamentoDeAnexoNecessario _agrupamentoDeAnexoNecessario = null!;
    private List<AnexoNecessario> _anexosNecessarios = null!;

    public SalvadorDeAgrupamentoDeAnexoNecessario(IParceiroRuralContext context) => _context = context;

    public void Salvar(AgrupamentoDeAnexoNecessario agrupamentoDeAnexoNecessario)
    {
        // The caller's object is kept and changed in place: after the call, its AnexosNecessarios
        // collection is empty.
        _agrupamentoDeAnexoNecessario = agrupamentoDeAnexoNecessario;

        Iniciar();

        // Both saves commit together. If either throws, Complete is never reached and disposing
        // the scope rolls back the grouping save as well.
        using var scope = new TransactionScope();

        SalvarAgrupamentoDeAnexoNecessario();
        SalvarAnexosNecessarios();

        scope.Complete();
    }

    private void Iniciar()
    {
        // The attachments are copied before the navigation collection is cleared. The grouping row
        // is then saved without its attachments, and the copy drives the link update.
        _anexosNecessarios = _agrupamentoDeAnexoNecessario.AnexosNecessarios.ToList();
        _agrupamentoDeAnexoNecessario.AnexosNecessarios.Clear();
    }

    private void SalvarAgrupamentoDeAnexoNecessario()
    {
        _context.AgrupamentosDeAnexoNecessario.AddOrUpdate(_agrupamentoDeAnexoNecessario);
        _context.SaveChanges();
    }

    private void SalvarAnexosNecessarios()
    {
        // This runs after SalvarAgrupamentoDeAnexoNecessario, because it passes the grouping Id
        // that the earlier SaveChanges produced.
        _context.AgrupamentosDeAnexoNecessario.SaveManyToMany(_anexosNecessarios, agrupamentoDeAnexoNecessario => agrupamentoDeAnexoNecessario.Id, anexoNecessario => anexoNecessario.Id, agrupamentoDeAnexoNecessario => agrupamentoDeAnexoNecessario.AnexosNecessarios, _agrupamentoDeAnexoNecessario.Id);
    }
}
