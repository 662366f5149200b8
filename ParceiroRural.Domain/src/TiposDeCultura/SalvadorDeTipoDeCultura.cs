/*
 * Saves a crop type from its view model together with its subcultures and technologies. Salvar
 * first copies the view model into entities held in the instance fields. Then, inside one
 * TransactionScope, it saves the crop type, reconciles its subcultures and reconciles its
 * technologies, and each step calls SaveChanges. The order matters because the later steps read
 * _tipoDeCultura.Id to link child rows, so the crop type is saved first. If any step throws,
 * Complete is never reached and disposing the scope rolls back all three saves.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TecnologiaDoTipoDeCulturas;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.TiposDeCultura
{
    internal sealed class SalvadorDeTipoDeCultura : ISalvadorDeTipoDeCultura
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// These fields hold per-call state: every Salvar overwrites them through Iniciar, and the
        /// private steps read them instead of taking parameters.
        /// </summary>
        private TipoDeCultura _tipoDeCultura;
        private List<TecnologiaDoTipoDeCultura> _tecnologiasDoTipoDeCultura;
        private TipoDeCulturaViewModel _viewModel;
        private List<TipoDeSubcultura> _tiposDeSubcultura;

        public SalvadorDeTipoDeCultura(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(TipoDeCulturaViewModel tipoDeCultura)
        {
            Iniciar(tipoDeCultura);
            using (var transacao = new TransactionScope())
            {
                SalvarTipoDeCultura();
                SalvarTiposDeSubcultura();
                SalvarTecnologias();
                transacao.Complete();
            }
        }

        private void Iniciar(TipoDeCulturaViewModel tipoDeCultura)
        {
            _viewModel = tipoDeCultura;
            _tipoDeCultura = new TipoDeCultura
            {
                Id = _viewModel.Id,
                Descricao = _viewModel.Descricao,
                SolicitarDataPlantio = _viewModel.SolicitarDataPlantio,
                UnidadeMedida = _viewModel.UnidadeMedida,
                Ativo = _viewModel.Ativo,
                Excluido = _viewModel.Excluido,
                FinalidadeDaCultura = _viewModel.FinalidadeDaCultura,
                UsadoNoCadastroDeProdutividade = _viewModel.UsadoNoCadastroDeProdutividade,
                SolicitarSafra = _viewModel.SolicitarSafra,
                SolicitarTipoDeAdDoSolo = _viewModel.SolicitarTipoDeAdDoSolo,
                AtividadeBovina = _viewModel.AtividadeBovina,
                AtividadeAvicola = _viewModel.AtividadeAvicola,
                BovinosCorte = _viewModel.BovinosCorte,
                BovinosLeite = _viewModel.BovinosLeite,
                Codigo = _viewModel.Codigo,
                Favorito = _viewModel.Favorito
            };

            _tiposDeSubcultura = _viewModel.TiposDeSubcultura
                .Select(q => new TipoDeSubcultura
                {
                    Id = q.Id,
                    IdTipoCultura = q.IdTipoCultura,
                    Descricao = q.Descricao,
                    Valor = q.Valor
                })
                .ToList();

            // Technologies with ValorBase of zero or less are dropped here, so SalvarTecnologias
            // treats them as absent and deletes any stored row for them.
            _tecnologiasDoTipoDeCultura = _viewModel.TecnologiasDoTipoDeCultura
                .Where(q => q.ValorBase > 0)
                .Select(q => new TecnologiaDoTipoDeCultura
                {
                    Id = q.Id,
                    IdTipoCultura = q.IdTipoCultura,
                    Tecnologia = q.Tecnologia,
                    ValorBase = q.ValorBase
                })
                .ToList();
        }

        private void SalvarTipoDeCultura()
        {
            // AddOrUpdate matches on the key, so an Id found in the table updates that row and any
            // other Id inserts a new one.
            _context.TiposDeCultura.AddOrUpdate(_tipoDeCultura);
            _context.SaveChanges();
        }

        private void SalvarTiposDeSubcultura()
        {
            // First throws if the crop type is not in the table; the stored subculture Ids come
            // from its navigation collection.
            var idsExistentes = _context.TiposDeCultura.First(q => q.Id == _tipoDeCultura.Id).TiposDeSubcultura
                .Select(q => q.Id)
                .ToList();

            // Ids of zero or less belong to new rows, so they are left out of the comparison. For
            // example, stored {3, 5, 7} and passed {3, 0, 7} give idsARemover {5}.
            var idsPassados = _tiposDeSubcultura
                .Select(q => q.Id)
                .Where(q => q > 0)
                .ToList();

            var idsARemover = idsExistentes.Except(idsPassados).ToList();

            foreach (var tipoDeSubcultura in _tiposDeSubcultura)
            {
                // Every passed subculture is pointed at the saved crop type, whatever
                // IdTipoCultura the view model carried.
                tipoDeSubcultura.IdTipoCultura = _tipoDeCultura.Id;
                _context.TiposDeSubcultura.AddOrUpdate(tipoDeSubcultura);
            }

            foreach (var tiposDeSubcultura in _context.TiposDeSubcultura.Where(q => idsARemover.Contains(q.Id)))
            {
                // The Select yields a nullable Id, and FirstOrDefault returns null when no
                // proposal uses the subculture, so HasValue is true only when at least one
                // proposal does.
                var vinculada = _context.Propostas
                    .Where(q => q.IdTipoSubcultura == tiposDeSubcultura.Id)
                    .Select(q => q.IdTipoSubcultura)
                    .FirstOrDefault()
                    .HasValue;

                // A subculture used by a proposal is only flagged as excluded, so the proposal's
                // reference stays valid; an unused one is deleted.
                if (vinculada)
                {
                    tiposDeSubcultura.Excluido = true;
                    continue;
                }

                _context.TiposDeSubcultura.Remove(tiposDeSubcultura);
            }

            _context.SaveChanges();
        }

        private void SalvarTecnologias()
        {
            // Stored technologies are looked up by the view model Id and matched to incoming ones
            // by their Tecnologia value, not by row Id. For example, stored {A, B} and incoming {B
            // valor 10, C valor 5, D valor 0} filter to {B, C}, so A is removed, B gets ValorBase
            // 10 and C is inserted.
            var tecnologiasExistentes = _context.TecnologiasDoTipoDeCultura
                .Where(q => q.IdTipoCultura == _viewModel.Id)
                .ToList();

            var idsExistentes = tecnologiasExistentes
                .Select(q => q.Tecnologia)
                .ToList();

            var idsAtuais = _tecnologiasDoTipoDeCultura
                .Select(q => q.Tecnologia)
                .ToList();

            var idsARemover = idsExistentes
                .Except(idsAtuais)
                .ToList();

            var idsAAdicionar = idsAtuais
                .Except(idsExistentes)
                .ToList();

            var idsAAtualizar = idsExistentes
                .Where(q => idsAtuais.Contains(q))
                .ToList();

            foreach (var tecnologiaDoTipoDeCultura in tecnologiasExistentes.Where(q => idsARemover.Contains(q.Tecnologia)))
                _context.TecnologiasDoTipoDeCultura.Remove(tecnologiaDoTipoDeCultura);

            foreach (var tecnologiaDoTipoDeCultura in tecnologiasExistentes.Where(q => idsAAtualizar.Contains(q.Tecnologia)))
            {
                // First cannot fail here, since idsAAtualizar holds only values that are present
                // in the incoming list.
                var tecnologiaAtualizada = _tecnologiasDoTipoDeCultura.First(q => q.Tecnologia == tecnologiaDoTipoDeCultura.Tecnologia);
                tecnologiaDoTipoDeCultura.ValorBase = tecnologiaAtualizada.ValorBase;
                _context.TecnologiasDoTipoDeCultura.AddOrUpdate(tecnologiaDoTipoDeCultura);
            }

            foreach (var tecnologiaDoTipoDeCultura in _tecnologiasDoTipoDeCultura.Where(q => idsAAdicionar.Contains(q.Tecnologia)))
            {
                tecnologiaDoTipoDeCultura.IdTipoCultura = _tipoDeCultura.Id;
                _context.TecnologiasDoTipoDeCultura.AddOrUpdate(tecnologiaDoTipoDeCultura);
            }

            _context.SaveChanges();
        }
    }
}
