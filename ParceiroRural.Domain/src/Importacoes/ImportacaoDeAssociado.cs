/*
 * Reads a fixed-width associate report and adds one Associado for each new account. A line
 * starting with POSTO sets the current service-unit code, and that code applies to every account
 * line after it until the next POSTO line. An account line is one that starts with five digits, a
 * dash, a digit and a space. Each account line is cut by column into account, name, document and
 * phone, and its unit code is mapped to a unit id. The line is skipped if the unit is unknown, if
 * the account was already seen in this run or if the account already exists in the database. All
 * additions are saved in one SaveChanges at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Text.RegularExpressions;
using IronBug.Helpers;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeAssociado : ImportadorBase, IImportacaoDeAssociado
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Account lines start with an account such as 12345-6 followed by a space, so the first
        /// seven characters are the account number.
        /// </summary>
        private readonly Regex _regex = new Regex("^[0-9]{5}-[0-9] .*$");
        private readonly Regex _regexPosto = new Regex("^POSTO.*");
        /// <summary>
        /// Set once per instance, so every associate added by this object gets the same update
        /// timestamp.
        /// </summary>
        private readonly DateTime _data = DateTime.Now;
        private Dictionary<string, int> _unidadesDeAtendimento = new Dictionary<string, int>();
        private readonly Dictionary<string, int> _contasCorrente = new Dictionary<string, int>();
        private string _posto = "";

        public ImportacaoDeAssociado(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            // Reloaded on each call, this maps each unit number to its id and leaves out the unit
            // numbered "*".
            _unidadesDeAtendimento = _context.UnidadesDeAtendimento
                .Where(q => q.Numero != "*")
                .ToDictionary(q => q.Numero, q => q.Id);

            foreach (var linha in linhas)
            {
                if (_regexPosto.Match(linha).Success)
                {
                    // Characters 7 and 8 hold the unit code; for example "POSTO  03" gives "03".
                    _posto = linha.Substring(7, 2).Trim();
                }

                if (!_regex.Match(linha).Success) continue;

                var contaCorrente = linha.Substring(0, 7);
                var nome = linha.Substring(9, 15).Trim();
                var telefone = linha.Substring(54, 14).Trim();
                TipoDeDocumento tipoDeDocumento;
                string documento;
                try
                {
                    documento = linha.Substring(25, 19).Trim();
                    // A trimmed document of exactly 14 characters is treated as a CNPJ and
                    // anything else as a CPF. The try block skips lines too short to reach the
                    // document column.
                    tipoDeDocumento = documento.Length == 14 ? TipoDeDocumento.Cnpj : TipoDeDocumento.Cpf;
                }
                catch
                {
                    continue;
                }                
                // Zero means the current POSTO code is not a known unit, or no POSTO line has been
                // read yet, so the line is dropped.
                var idUnidadeDeAtendimento = _unidadesDeAtendimento.TryGetValue(_posto, out var id) ? id : 0;

                if(idUnidadeDeAtendimento == 0)continue;

                // The account is marked as seen before the database check, so a repeat later in
                // the same file is skipped without another query.
                if (_contasCorrente.ContainsKey(contaCorrente)) continue;
                _contasCorrente.Add(contaCorrente, 0);
                if (_context.Associados.Any(q => q.ContaCorrente == contaCorrente))continue;
                // New associates start with no city, an empty mobile number and an undefined
                // signature type.
                _context.Associados.AddOrUpdate(new Associado
                {
                    Nome = nome,
                    IdUnidadeAtendimento = idUnidadeDeAtendimento,
                    ContaCorrente = contaCorrente,
                    TipoDocumento = tipoDeDocumento,
                    Documento = documento,
                    Telefone = telefone,
                    IdCidade = null,
                    Celular = "",
                    TipoDeAssinatura = TipoDeAssinatura.NaoDefinido,
                    DataAtualizado = _data
                });                
            }
            _context.SaveChanges();
        }
    }
}
