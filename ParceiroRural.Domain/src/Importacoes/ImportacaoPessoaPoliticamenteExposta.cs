/*
 * Replaces the whole politically exposed person table with the documents in a semicolon-separated
 * stream. The table is emptied first. Each line after the header has its first column trimmed and
 * passed to AdicionarPessoa, which filters by length and drops duplicates held in _pessoas. The
 * surviving entries are then added and saved once.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using System.Collections.Generic;
using System.IO;

namespace ParceiroRural.Domain.Importacoes
{
    internal sealed class ImportacaoPessoaPoliticamenteExposta : IImportacaoPessoaPoliticamenteExposta
    {
        private readonly IParceiroRuralContext _context;
        private Dictionary<string, PessoaPoliticamenteExposta> _pessoas;

        public ImportacaoPessoaPoliticamenteExposta(IParceiroRuralContext context)
        {
            _context = context;
        }

        #region IImportacaoPessoaPoliticamenteExposta

        public void Importar(Stream stream)
        {
            // The raw SQL runs at once, outside SaveChanges, so the table stays empty if reading
            // or saving later fails.
            _context.Database.ExecuteSqlCommand("TRUNCATE TABLE PessoaPoliticamenteExposta");
            _pessoas = new Dictionary<string, PessoaPoliticamenteExposta>();

            #region IMPORTA DO ARQUIVO PARA A LISTA
            int cont = 0;
            using (StreamReader reader = new StreamReader(stream))
            {
                string linha;
                while ((linha = reader.ReadLine()) != null)
                {
                    var col = linha.Split(';');
                    cont++;
                    // cont counts the lines read, so only the first line, the header, is skipped.
                    if (cont != 1)
                    {
                        string documento = col[0].Trim();
                        AdicionarPessoa(documento);
                    }
                }
            }

            #endregion

            #region SALVA A LISTA

            foreach (PessoaPoliticamenteExposta item in _pessoas.Values)
            {
                _context.PessoasPoliticamenteExpostas.Add(item);
            }

            _context.SaveChanges();
            #endregion
        }

        /// <summary>
        /// Accepts only documents of exactly 14 or 18 characters. For duplicates the first
        /// occurrence is kept, since later ones return early.
        /// </summary>
        private void AdicionarPessoa(string documento)
        {
            // Verificar se o documento é válido
            if (documento.Length != 18 && documento.Length != 14)
            {
                return;
            }

            // Verificar se o CPF/CNPJ já está na lista
            if (_pessoas.ContainsKey(documento))
            {
                return;
            }

            // Salvar CPF/CNPJ na lista
            _pessoas.Add(documento, new PessoaPoliticamenteExposta
            {
                Documento = documento
            });
        }
        #endregion
    }
}
