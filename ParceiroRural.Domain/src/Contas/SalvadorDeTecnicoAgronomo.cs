/*
 * Saves a TecnicoAgronomo with its user record and sets which technicians it manages. Salvar
 * copies the entity's TecnicosAgronomos into _tecnicosGerenciados and clears the collection before
 * validating and saving. The managed links are therefore written afterwards only through each
 * technician's IdGerente. All writes run in one TransactionScope that commits only if every step
 * reaches Complete.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Logs;

namespace ParceiroRural.Domain.Contas
{
    internal sealed class SalvadorDeTecnicoAgronomo : SalvadorDeUsuarioBase, ISalvadorDeTecnicoAgronomo
    {
        TecnicoAgronomo _tecnicoAgronomo;
        
        List<TecnicoAgronomo> _tecnicosGerenciados;

        public SalvadorDeTecnicoAgronomo(IParceiroRuralContext context, IGeradorDeLog geradorDeLog) : base(context, geradorDeLog)
        {
        }

        public void Salvar(TecnicoAgronomo tecnicoAgronomo)
        {
            _tecnicoAgronomo = tecnicoAgronomo;
            Iniciar(_tecnicoAgronomo.Usuario);
            
            _tecnicosGerenciados = _tecnicoAgronomo.TecnicosAgronomos.ToList();
            _tecnicoAgronomo.TecnicosAgronomos.Clear();

            Validar();

            using (TransactionScope t = new TransactionScope())
            {
                SalvarTecnicoAgronomo();
                SalvarTelefones();
                SalvarUnidadesDeAtendimento();
                SalvarTecnicosGerenciados();
                GerarLog();
                t.Complete();
            }
        }

        void SalvarTecnicoAgronomo()
        {
            Context.Usuarios.AddOrUpdate(_tecnicoAgronomo.Usuario);
            Context.TecnicosAgronomos.AddOrUpdate(_tecnicoAgronomo);
            Context.SaveChanges();
        }

        void SalvarTecnicosGerenciados()
        {
            var idsAtuais = _tecnicosGerenciados.Select(q => q.IdUsuario);
            var gerente = Context.TecnicosAgronomos.First(q => q.IdUsuario == _tecnicoAgronomo.IdUsuario);
            var tecnicosAtuais = Context.TecnicosAgronomos.Where(q => idsAtuais.Contains(q.IdUsuario));
            // Technicians stored under this manager but missing from the new list get IdGerente
            // cleared, and every listed one is then pointed to this manager. Example: stored {1,
            // 2} and new {2, 3} clear 1 and set 2 and 3, and an empty list clears all.
            foreach (var tecnico in gerente.TecnicosAgronomos.Where(q => !idsAtuais.Contains(q.IdUsuario)))
            {
                tecnico.IdGerente = null;
            }
            foreach (var tecnico in tecnicosAtuais)
            {
                tecnico.IdGerente = _tecnicoAgronomo.IdUsuario;
            }

            Context.SaveChanges();
        }
    }
}
