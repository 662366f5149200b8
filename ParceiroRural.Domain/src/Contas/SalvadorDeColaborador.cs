/*
 * Saves a Colaborador and its user record in one transaction, then reconciles its profiles against
 * those already stored. Salvar must set _colaborador before calling Iniciar, because the override
 * reads its Perfis. Validar runs before the TransactionScope opens. The save steps then run in a
 * fixed order with Complete last, so a throw in any step leaves the scope uncommitted when it is
 * disposed. SalvarPerfis compares profiles by TipoUsuario only, deleting and inserting rows rather
 * than updating them.
 */
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Logs;

namespace ParceiroRural.Domain.Contas
{
    internal sealed class SalvadorDeColaborador : SalvadorDeUsuarioBase, ISalvadorDeColaborador
    {
        Colaborador _colaborador;

        /// <summary>
        /// Copy of the incoming profiles, taken in Iniciar, so later changes to the entity's
        /// collection do not alter what SalvarPerfis compares.
        /// </summary>
        List<ColaboradorPerfil> _perfis;

        public SalvadorDeColaborador(IParceiroRuralContext context, IGeradorDeLog geradorDeLog) : base(context, geradorDeLog)
        {
        }

        public void Salvar(Colaborador colaborador)
        {
            _colaborador = colaborador;
            
            Iniciar(colaborador.Usuario);
            Validar();

            using (TransactionScope t = new TransactionScope())
            {
                SalvarColaborador();
                SalvarTelefones();
                SalvarUnidadesDeAtendimento();
                SalvarPerfis();
                GerarLog();
                t.Complete();
            }
        }

        protected override void Iniciar(Usuario usuario)
        {
            base.Iniciar(usuario);
            _perfis = _colaborador.Perfis.ToList();
        }

        void SalvarColaborador()
        {
            Context.Usuarios.AddOrUpdate(_colaborador.Usuario);
            Context.Colaboradores.AddOrUpdate(_colaborador);
            Context.SaveChanges();
        }

        void SalvarPerfis()
        {
            // Reads the stored profiles after SalvarColaborador has saved; First throws if no
            // Colaborador with this IdUsuario exists. Example: stored {A, B} and incoming {B, C}
            // remove A, add C and write one log entry, while equal sets change nothing and log
            // nothing. Except also drops repeated TipoUsuario values, so a type listed twice is
            // added once.
            var perfisCadastrados = Context.Colaboradores.First(q => q.IdUsuario == _colaborador.IdUsuario).Perfis;
            var idsPerfisAtuais = perfisCadastrados.Select(q => q.TipoUsuario).ToList();
            var idsPerfisNovos = _perfis.Select(q => q.TipoUsuario).ToList();
            
            var idsARemover = idsPerfisAtuais.Except(idsPerfisNovos).ToList();
            Context.ColaboradorPerfis.RemoveRange(perfisCadastrados.Where(q => idsARemover.Contains(q.TipoUsuario)));

            var idsAAdicionar = idsPerfisNovos.Except(idsPerfisAtuais).ToList();
            Context.ColaboradorPerfis.AddRange(idsAAdicionar.Select(tipoUsuario => new ColaboradorPerfil()
                                                                     {
                                                                         TipoUsuario = tipoUsuario,
                                                                         IdColaborador = _colaborador.IdUsuario
                                                                     }));

            Context.SaveChanges();

            if (idsARemover.Any() || idsAAdicionar.Any())
            {
                GeradorDeLog.Gerar("Alterou o perfil do usuário " + _colaborador.Usuario.Nome);
            }
        }
    }
}
