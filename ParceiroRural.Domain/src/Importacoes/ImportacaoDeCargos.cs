/*
 * Updates job roles (Cargo) and assigns them to active collaborators from a semicolon file. Column
 * 1 of each line holds "code - name" and column 2 holds a login e-mail. Existing roles are loaded
 * into a dictionary keyed by code, and CriarCargo adds to it or renames entries as lines are read.
 * Collaborators of active users are grouped by login, and each matched collaborator's user id is
 * mapped to its role. Roles are saved first so that new ones receive ids; then each mapped
 * collaborator gets IdCargo set and is saved.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Importacoes
{
    public sealed class ImportacaoDeCargos : ImportadorBase, IImportacaoDeCargos
    {
        private readonly IParceiroRuralContext _context;
        private Dictionary<int, Cargo> _cargos;
        /// <summary>
        /// Kept as a query, so each enumeration below runs against the database again.
        /// </summary>
        private IQueryable<IGrouping<string, Colaborador>> _colaboradores;
        private readonly Dictionary<int, Cargo> _colaboradorCargo = new Dictionary<int, Cargo>();

        public ImportacaoDeCargos(IParceiroRuralContext context)
        {
            _context = context;
        }

        protected override void LerLinhas(IEnumerable<string> linhas)
        {
            _cargos = _context.Cargos
                .Distinct()
                .ToDictionary(q => q.Codigo);

            _colaboradores = _context.Colaboradores
                .Where(q => q.Usuario.Ativo)
                .GroupBy(q => q.Usuario.Login);
            // Cleared because the field outlives a single call.
            _colaboradorCargo.Clear();

            foreach (var linha in linhas)
            {
                if (!linha.Contains("-")) continue;
                var partes = linha.Split(';');
                if (partes.Length < 3 || !partes[1].Contains("-")) continue;
                var cargo = CriarCargo(partes[1]);
                // The e-mail domain is removed so the value can be compared with Usuario.Login.
                var login = partes[2].Replace("@belterel.com.br", "");
                foreach (var grouping in _colaboradores.Where(q => q.Key == login))
                {
                    foreach (var colaborador in grouping)
                    {
                        // A login appearing on two lines keeps the role from the latest line.
                        _colaboradorCargo[colaborador.IdUsuario] = cargo;
                    }
                }
            }

            foreach (var item in _cargos)
            {
                _context.Cargos.AddOrUpdate(item.Value);
            }
            // Saving roles first gives newly created ones their database Id, which is read into
            // IdCargo below.
            _context.SaveChanges();

            foreach (var grouping in _colaboradores)
            {
                foreach (var colaborador in grouping)
                {
                    // Collaborators not named in the file keep their current role.
                    var cargo = _colaboradorCargo.GetValueOrDefault(colaborador.IdUsuario);
                    if (cargo == null) continue;
                    colaborador.IdCargo = cargo.Id;
                    _context.Colaboradores.AddOrUpdate(colaborador);
                }
            }
            _context.SaveChanges();
        }

        private Cargo CriarCargo(string pedaco)
        {
            // Splits on the first dash only; for example "12 - Gerente - Agro" gives code part "12
            // " and name "Gerente - Agro".
            var partes = pedaco.Split(new[] { '-' }, 2);
            var codigo = partes[0].ToInt(0);
            var nome = partes[1].Trim();
            if (!_cargos.ContainsKey(codigo))
            {
                _cargos[codigo] = new Cargo() { Codigo = codigo, Nome = nome };
            }
            
            var cargo = _cargos[codigo];
            // An existing role takes the name from the file, so the last line for a code sets its
            // name.
            cargo.Nome = nome;
            
            return cargo;
        }
    }
}
