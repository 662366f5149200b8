/*
 * Checks a set of uploaded attachments against the attachment definitions that apply to them and
 * rejects the set by throwing ExpectedException with an HTML-formatted message. ExecutarAsync
 * calls PossuiAnexosInvalidos, which rebuilds a dictionary mapping each error heading to the
 * definitions that failed it. Missing-attachment checks always run, including a per-registration
 * pass when registrations are given. The emission, rejection, expiry and PDF checks only run when
 * at least one attachment exists. When no group is recorded, the method returns without throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraleVel.Domain.Excecoes;
using TelroZa.BLL.Acoes;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.BLL.Validacoes.ValidacoesDeAnalises
{
    public sealed class ValidacaoDeAnexosNecessarios : IValidacao, IAcao
    {
        private readonly List<Anexo> _anexosValidar;
        private readonly IEnumerable<AnexoNecessario> _anexosNecessarios;
        private readonly IEnumerable<AnaliseTecnicaMatricula> _analiseTecnicaAnaliseTecnicaMatriculas;

        /// <summary>
        /// Keyed by the user-facing error heading. It is recreated on every PossuiAnexosInvalidos
        /// call, so results never carry over between runs.
        /// </summary>
        private Dictionary<string, IEnumerable<AnexoNecessario>> _anexosInvalidosPorErros;

        public ValidacaoDeAnexosNecessarios(List<Anexo> anexosValidar, IEnumerable<AnexoNecessario> anexosNecessarios
            , IEnumerable<AnaliseTecnicaMatricula> analiseTecnicaAnaliseTecnicaMatriculas = null)
        {
            _anexosValidar = anexosValidar;
            _anexosNecessarios = anexosNecessarios;
            _analiseTecnicaAnaliseTecnicaMatriculas = analiseTecnicaAnaliseTecnicaMatriculas;
        }

        public async Task ExecutarAsync()
        {
            if (PossuiAnexosInvalidos())
            {
                GerarMensagemDeErro();
            }
            await Task.CompletedTask;
        }

        private bool PossuiAnexosInvalidos()
        {
            _anexosInvalidosPorErros = new Dictionary<string, IEnumerable<AnexoNecessario>>();

            ValidarAnexosObrigatorios();

            if (_anexosValidar.Any())
            {
                ValidarAnexosReprovados();
                ValidarEmissaoAnexos();
                ValidarVencimentoAnexos();
                ValidarTipoAnexos();
            }

            return _anexosInvalidosPorErros.Any();
        }

        private void GerarMensagemDeErro()
        {
            // Groups are separated by a horizontal rule. A heading K with descriptions A and B
            // renders as "K<br/> - A<br/> - B".
            string mensagem = string.Empty;

            foreach (var item in _anexosInvalidosPorErros)
            {
                if (!mensagem.IsNullOrEmpty())
                {
                    mensagem += "<br/><br/><hr/><br/>";
                }

                mensagem += $@"{item.Key}<br/> - {string.Join("<br/> - ", item.Value.Select(a => a.Descricao))}";
            }

            throw new ExpectedException(mensagem);
        }

        private void ValidarAnexosObrigatorios()
        {
            // A required definition is missing when no attachment points to its Id. For example,
            // with definitions 1 (required), 2 (optional) and 3 (required) and attachments only
            // for 1, the list is [3].
            var anexosObrigatorios = _anexosNecessarios.Where(an => an.Obrigatorio && _anexosValidar.All(a => a.IdAnexoNecessario != an.Id)).ToList();

            if (anexosObrigatorios.Any())
                _anexosInvalidosPorErros.Add("Você não anexou os seguintes itens obrigatórios", anexosObrigatorios);

            ValidarAnexosObrigatoriosPorMatricula();
        }

        private void ValidarAnexosObrigatoriosPorMatricula()
        {
            // Without registrations there is nothing to check per registration, so only the global
            // required check above applies.
            if(_analiseTecnicaAnaliseTecnicaMatriculas is null)
                return;

            foreach (var analiseTecnicaMatricula in _analiseTecnicaAnaliseTecnicaMatriculas)
            {
                var anexosObrigatorios = new List<AnexoNecessario>();

                //contabiliza os obrigatórios como true, pois exige a resolução da questão mesmo sem anexo
                var anexosPais = _anexosNecessarios.Where(q => q.AnexoNecessarios.Any());

                // A parent definition, meaning one with child definitions, is demanded for every
                // registration whether or not it is flagged Obrigatorio. Its children are demanded
                // only when flagged. Matching requires both the registration Id and the definition
                // Id.
                foreach (var anexoNecessarioPai in anexosPais)
                {
                    var anexoPai = _anexosValidar.FirstOrDefault(q => q.IdAnaliseTecnicaMatricula == analiseTecnicaMatricula.Id
                        && q.IdAnexoNecessario == anexoNecessarioPai.Id);
                    
                    if(anexoPai is null)
                    {
                        anexosObrigatorios.Add(anexoNecessarioPai);
                    }

                    foreach (var anexoNecessarioFilho in anexoNecessarioPai.AnexoNecessarios.Where(q => q.Obrigatorio))
                    {
                        if (_anexosValidar.FirstOrDefault(q => q.IdAnaliseTecnicaMatricula == analiseTecnicaMatricula.Id 
                            && q.IdAnexoNecessario == anexoNecessarioFilho.Id) is null)
                        {
                            anexosObrigatorios.Add(anexoNecessarioFilho);
                        }
                    }
                }

                // The heading includes the registration number, so each registration gets its own
                // group. Dictionary.Add throws if two registrations share the same Numero and both
                // have missing items.
                if (anexosObrigatorios.Any())
                    _anexosInvalidosPorErros.Add($"A matrícula {analiseTecnicaMatricula.Matricula.Numero} possui os seguintes anexos obrigatórios", anexosObrigatorios);
            }
        }

        private void ValidarEmissaoAnexos()
        {
            // DateTime.MinValue marks an emission date that was never filled in, so it is not
            // treated as invalid. Only dates after today are rejected, and only for definitions
            // that ask for an emission date.
            List<AnexoNecessario> anexosInvalidos = _anexosValidar
                .Where(a => 
                    a.DataEmissao != DateTime.MinValue 
                    && a.DataEmissao > DateTime.Today 
                    && a.AnexoNecessario.SolicitarEmissaoAoCadastrar)
                .Select(a => a.AnexoNecessario)
                .Distinct().ToList();
            if (anexosInvalidos.Any())
                _anexosInvalidosPorErros.Add("Os seguintes itens possuem anexos com emissão inválida", anexosInvalidos);
        }

        private void ValidarAnexosReprovados()
        {
            // An attachment counts as rejected when any of its review records has status 3.
            // Distinct lists each definition once even if several of its attachments were
            // rejected.
            List<AnexoNecessario> anexosInvalidos = _anexosValidar
                .Where(a => a.AnaliseSuregAnexos.Any(q => q.Status == 3))
                .Select(a => a.AnexoNecessario)
                .Distinct().ToList();
            if (anexosInvalidos.Any())
                _anexosInvalidosPorErros.Add("Os seguintes itens foram reprovados pela análise da sede e devem ser corrigidos", anexosInvalidos);
        }

        private void ValidarVencimentoAnexos()
        {
            // A missing expiry date and a past expiry date are reported under separate headings.
            // Both checks apply only to definitions that ask for an expiry date.
            List<AnexoNecessario> anexosInvalidos = _anexosValidar.Where(a => a.AnexoNecessario.SolicitarVencimentoAoCadastrar && a.DataVencimento == null)
                .Select(a => a.AnexoNecessario)
                .Distinct().ToList();
            if (anexosInvalidos.Any())
                _anexosInvalidosPorErros.Add("Os seguintes itens possuem anexos com vencimento não preenchido", anexosInvalidos);

            // The comparison is strict, so an attachment expiring today is still accepted.
            List<AnexoNecessario> anexosVencidos = _anexosValidar
                .Where(a => a.AnexoNecessario.SolicitarVencimentoAoCadastrar && a.DataVencimento.HasValue && a.DataVencimento.Value < DateTime.Today)
                .Select(a => a.AnexoNecessario)
                .Distinct().ToList();
            if (anexosVencidos.Any())
                _anexosInvalidosPorErros.Add("Os seguintes itens possuem anexos vencidos", anexosVencidos);
        }

        private void ValidarTipoAnexos()
        {
            // Only definitions flagged ObrigatorioPdf are checked. The file type decision comes
            // from the attachment's EPdf method.
            List<AnexoNecessario> anexosInvalidos = _anexosValidar.Where(a => a.AnexoNecessario.ObrigatorioPdf && !a.EPdf())
                .Select(a => a.AnexoNecessario)
                .Distinct().ToList();

            if (anexosInvalidos.Any())
                _anexosInvalidosPorErros.Add("Os seguintes itens possuem anexos que não são do tipo .pdf", anexosInvalidos);
        }
    }
}
