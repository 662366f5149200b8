/*
 * Holds the shared steps for saving a Usuario through IParceiroRuralContext, which derived classes
 * put in order. Iniciar must run first, because it copies the user's phones and service units into
 * fields and settles the password. Every later step reads that captured state. Both save steps
 * call SaveChanges and link rows by _usuario.Id, so the user must already have its Id when they
 * run.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Logs;
using IronBug.Security;

namespace ParceiroRural.Domain.Contas
{
    internal class SalvadorDeUsuarioBase
    {
        protected readonly IParceiroRuralContext Context;
        protected readonly IGeradorDeLog GeradorDeLog;

        private Usuario _usuario;
        private List<Telefone> _telefones;
        private List<UnidadeDeAtendimento> _unidadesDeAtendimento;

        private bool _ehAlteracaoDeSenha;
        private bool _ehAlteracaoDeUsuario;

        protected SalvadorDeUsuarioBase(IParceiroRuralContext context, IGeradorDeLog geradorDeLog)
        {
            Context = context;
            GeradorDeLog = geradorDeLog;
        }

        protected virtual void Iniciar(Usuario usuario)
        {
            _usuario = usuario;
            _telefones = usuario.Telefones.ToList();
            _unidadesDeAtendimento = usuario.UsuariosUnidadeDeAtendimento.Select(q => q.UnidadeDeAtendimento).ToList();

            // Once cleared, the entity no longer carries these children, and only the copies held
            // in the fields feed the two save steps.
            usuario.Telefones.Clear();
            usuario.UsuariosUnidadeDeAtendimento.Clear();

            if (_usuario?.DataDoUltimoLogin == DateTime.MinValue)
                _usuario.DataDoUltimoLogin = DateTime.Now;

            // An empty password on an existing user keeps the stored hash: Id 7 with Senha ""
            // reloads user 7's Senha, and First throws if no such user exists. Any other value is
            // hashed with SHA-512 and flagged as a password change.
            if (_usuario.Senha == "" && _usuario.Id > 0)
            {
                var usuarioAntigo = Context.Usuarios.First(q => q.Id == usuario.Id);
                _usuario.Senha = usuarioAntigo.Senha;
            } else
            {
                _usuario.Senha = EncryptHelper.ToSha512(_usuario.Senha);
                _ehAlteracaoDeSenha = true;
            }

            _ehAlteracaoDeUsuario = usuario.Id > 0;
        }

        protected void Validar()
        {
            // Only active users with the same login and a different Id count, so an inactive
            // holder of the login doesn't block it.
            if (Context.Usuarios.Any(q => q.Id != _usuario.Id && q.Login == _usuario.Login && q.Ativo))
                throw new Exception("Esse login já existe");
        }

        protected void SalvarTelefones()
        {
            var idsDosAtuais = Context.Telefones.Where(q => q.IdUsuario == _usuario.Id).Select(q => q.Id);
            var idsDosNovos = _telefones.Select(q => q.Id).ToList();
            // With stored phones 1, 2 and 3 and a new list holding 2 plus a new phone, 1 and 3 are
            // removed, 2 is updated and the new phone is inserted by AddOrUpdate.
            var idsARemover = idsDosAtuais.ToList().Except(idsDosNovos).ToList();

            Context.Telefones.RemoveRange(
                Context.Telefones.Where(q => idsARemover.Contains(q.Id))
            );

            foreach (var telefone in _telefones)
            {
                telefone.IdUsuario = _usuario.Id;
                Context.Telefones.AddOrUpdate(telefone);
            }

            Context.SaveChanges();
        }

        protected void SalvarUnidadesDeAtendimento()
        {
            var relacoesAtuais = Context.UsuariosUnidadeDeAtendimento.Where(q => q.IdUsuario == _usuario.Id);
            var idsDosAtuais = relacoesAtuais.Select(q => q.UnidadeDeAtendimento).Select(q => q.Id).ToList();
            var idsDosNovos = _unidadesDeAtendimento.Select(q => q.Id).ToList();

            // Links present on both sides are left untouched. With current units 4 and 5 and new
            // units 5 and 6, the link to 4 is removed and one for 6 is added.
            var idsARemover = idsDosAtuais.Except(idsDosNovos).ToList();
            var idsAInserir = idsDosNovos.Except(idsDosAtuais).ToList();

            Context.UsuariosUnidadeDeAtendimento.RemoveRange(
                relacoesAtuais.Where(q => idsARemover.Contains(q.IdUnidadeAtendimento))
            );

            Context.UsuariosUnidadeDeAtendimento.AddRange(
                idsAInserir.Select(id => 
                        new UsuarioUnidadeDeAtendimento { IdUnidadeAtendimento = id, IdUsuario = _usuario.Id }
                    )
            );

            Context.SaveChanges();
        }

        protected void GerarLog()
        {
            // A new user (Id 0) can only get the password message, since _ehAlteracaoDeUsuario
            // requires Id > 0.
            if (_ehAlteracaoDeSenha)
                GeradorDeLog.Gerar($"Alterou a senha do usuário { _usuario.Nome }");

            if (_ehAlteracaoDeUsuario)
                GeradorDeLog.Gerar($"Alterou os dados do usuário { _usuario.Nome }");
        }
    }
}
