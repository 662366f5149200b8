/*
 * Builds notification e-mails about proposals and queues them for background delivery through
 * Hangfire. Each public notification method loads or receives a Proposta, gathers recipient
 * Usuario entries from its relationships, and composes a subject and an HTML body. It then hands
 * all three to Enviar, which drops inactive and repeated users, logs the recipients, and enqueues
 * a delivery job only when e-mail is enabled in configuration. ContatosDaAgencia is shared by
 * several notifications to collect the service unit's managers, the proposal's collaborator and,
 * when present, a retailer user. All reads go through the injected context and the proposal's
 * navigation properties.
 */
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Proagros.Enums;
using ParceiroRural.Domain.Jobs;
using ParceiroRural.Domain.Configuracoes;
using Hangfire;
using System;
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.ViewModels.Mensageria;

namespace ParceiroRural.Domain.Mensageria
{
    /// <summary>
    /// Exposed through IEnviadorDeEmail; every send path ends in Enviar, so filtering and the
    /// configuration switch are applied in one place.
    /// </summary>
    sealed internal class EnviadorDeEmail : IEnviadorDeEmail
    {
        private readonly IParceiroRuralContext _context;
        private readonly IConfiguracoes _configuracoes;
        public EnviadorDeEmail(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _context = context;
            _configuracoes = configuracoes;
        }
        /// <summary>
        /// Returns silently when the id does not exist, unlike the other id-based methods, which
        /// use First and throw.
        /// </summary>
        public void LiberacaoDoKit(int idProposta)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == idProposta);
            if (proposta == null)
                return;
            LiberacaoDoKit(proposta);
        }

        public void LiberacaoDoKit(Proposta proposta)
        {
            // Only users holding one of these two profiles in the proposal's service unit are
            // notified, besides the proposal's own collaborator.
            TipoDeUsuario[] perfis = { TipoDeUsuario.GerenteAdministrativoFinanceiro, TipoDeUsuario.GerenteUnidadeAtendimento };

            // Keeps collaborators linked to the proposal's service unit whose profiles include
            // either manager type, then drops users whose Email equals the empty string.
            var usuarios = _context.Colaboradores.
                Where(q => q.Usuario.UsuariosUnidadeDeAtendimento.Select(uua => uua.IdUnidadeAtendimento).Any(id => id == proposta.IdUnidadeAtendimento) &&
                    q.Perfis.Any(p => perfis.Contains(p.TipoUsuario))).
                Select(q => q.Usuario).
                Where(q => q.Email != string.Empty).
                ToList();

            // The collaborator's user is added after the e-mail filter, so it is not checked here.
            // If it already appears in the list, only the Distinct in Enviar can remove the
            // repeat.
            usuarios.Add(proposta.Colaborador.Usuario);

            string assunto = $"Belterel Parceiro Rural  - Proposta nº {proposta.Id} - Associado: {proposta.Associado.Nome}";
            string mensagem =
                $"Proposta com nº {proposta.Id} do associado {proposta.Associado.Nome} foi liberado kit.";

            // Both BNDES variants get an extra paragraph pointing to the pre-release checklist in
            // the kit.
            if (proposta.TipoDeEmprestimo.Bndes || proposta.TipoDeEmprestimo.BndesPessoaJuridica)
            {
                mensagem += "<p>Favor verificar no kit o documento checklist pré liberação - BNDES.</p>";
            }

            Enviar(usuarios, assunto, mensagem);
        }

        public void EncaminarParaCelulaDigitacaoCadastrarOperacao(int id)
        {
            // First throws when no proposal has this id, so a bad id fails instead of sending
            // nothing.
            var proposta = _context.Propostas.First(q => q.Id == id);

            // The agronomist is optional; a missing one yields a null entry, which the Where
            // removes before sending.
            var contatos = new List<Usuario>
            {
                proposta.Colaborador.Usuario,
                proposta.TecnicoAgronomo?.Usuario
            }.Where(q => q != null).ToList();

            string assunto = $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - Associado: {proposta.Associado.Nome}";
            string mensagem =
                $"Proposta nº {proposta.Id} do associado {proposta.Associado.Nome} foi encaminhada para Célula de Digitação após ser aprovada";

            Enviar(contatos, assunto, mensagem);
        }

        public void NotificarMudancaDeStatusDoProagro(int idProposta)
        {
            var proposta = _context.Propostas.First(q => q.Id == idProposta);

            // The collaborator is always notified, even when the proposal has no Proagro.
            var usuarios = new List<Usuario>(1) { proposta.Colaborador.Usuario };

            var proagro = proposta.Proagro;
            if (proagro != null)
            {
                // The technician is added only when both conditions hold: the status is in
                // VisiveisAoTecnico and a technician is assigned.
                if (StatusDoProagroAgrupado.VisiveisAoTecnico.Contains(proagro.Status) && proposta.TecnicoAgronomo != null)
                    usuarios.Add(proposta.TecnicoAgronomo.Usuario);
            }

            string assunto = $"Alteração de status do Proagro da Proposta {idProposta} - Associado: {proposta.Associado.Nome}";
            string mensagem =
                $"<p>Olá.</p>" +
                $"<p>O proagro da proposta {idProposta} do associado {proposta.Associado.Nome} teve seu status alterado e requer vossa atenção.</p>" +
                $"<p>Belterel Parceiro Rural.</p>";

            Enviar(usuarios, assunto, mensagem);
        }

        public void RecursoLiberadoParaOperacaoOnline(Proposta proposta)
        {
            var usuarios = ContatosDaAgencia(proposta);

            string assunto = $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - Associado: {proposta.Associado.Nome}";
            string mensagem =
            $@"<p>Prezados,</p>
            <p>Informamos a liberação do recurso na conta do proponente Sr. {proposta.Associado.Nome}, da proposta {proposta.Id}.</p>
            <p>Solicitamos providenciar as documentações listadas abaixo e enviar exclusivamente via parceiro rural.</p>
            <ul>";

            // Lists every required attachment for the BNDES dossier in Ordem sequence. The query
            // runs when the loop enumerates it.
            var anexosNecessariosDoBndes = _context.AnexosNecessarios.
               Where(q => q.LocalUso == LocalDeUso.DossieBndes).
               OrderBy(q => q.Ordem);

            foreach (var anexoNecessario in anexosNecessariosDoBndes)
            {
                // A hint is shown in parentheses only when present, e.g. "Descricao (dica);",
                // otherwise just "Descricao;".
                string dicaAoAnexar = anexoNecessario.DicaAoAnexar != null ? $" ({anexoNecessario.DicaAoAnexar})" : "";

                mensagem += $"<li>{anexoNecessario.Descricao}{dicaAoAnexar};</li>";
            }

            mensagem += "</ul><p>OBS.: Liberação condicionada a apresentação das comprovações financeiras com de acordo da sede.</p>";

            Enviar(usuarios, assunto, mensagem);
        }

        /// <summary>
        /// Same opening as the online release, but with no attachment list. Instead it notes that
        /// the funds go straight to the supplier registered at formalization.
        /// </summary>
        public void RecursoLiberadoParaOperacaoFiname(Proposta proposta)
        {
            var usuarios = ContatosDaAgencia(proposta);

            string assunto = $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - Associado: {proposta.Associado.Nome}";
            string mensagem =
            $@"<p>Prezados,</p>
            <p>Informamos a liberação do recurso na conta do proponente Sr. {proposta.Associado.Nome}, da proposta {proposta.Id}.</p>";

            mensagem += "<p><em>Lembrando que, o recurso é creditado diretamente para o fornecedor cadastrado na fase de formalização da proposta.</em></p>";

            Enviar(usuarios, assunto, mensagem);
        }

        public void EncaminharParaBndesPrimeiraAnaliseNaGop(Proposta proposta)
        {
            var usuarios = ContatosDaAgencia(proposta);

            string assunto = $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - {proposta.Associado.Nome}";
            string mensagem =
            $@"<p>
                O processo da foi encaminhado para análise na GOP.
                Ficamos no aguardo da análise da documentação e liberação do kit para prosseguir com a solicitação de liberação do crédito.
            </p>";

            Enviar(usuarios, assunto, mensagem);
        }

        public void DevolverParaAgenciaAjustarAnalisesDaGop(Proposta proposta)
        {
            var usuarios = ContatosDaAgencia(proposta);

            string assunto = $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - {proposta.Associado.Nome}";
            string mensagem = $"<p>A proposta com nº {proposta.Id} do associado {proposta.Associado.Nome} necessita de ajuste, favor verificar no Parceiro Rural.</p>";

            Enviar(usuarios, assunto, mensagem);
        }

        public void DevolverParaAgenciaReferenteAjustesParaFormalizacao(Proposta proposta)
        {
            var usuarios = ContatosDaAgencia(proposta);

            string assunto = $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - {proposta.Associado.Nome}";
            string mensagem =
            $@"<p>A proposta com nº {proposta.Id} do associado {proposta.Associado.Nome} requer ajustes para formalização.
                                Por gentileza, verificar parecer em dossiê » BNDES pré-formalística » aguardando envio de documentos da formalização.</p>";

            Enviar(usuarios, assunto, mensagem);
        }

        /// <summary>
        /// Recipients are chosen by the caller. The array is copied to a list only because Enviar
        /// takes a List.
        /// </summary>
        public void DevolverParaAgenciaReferenteAnaliseTecnica(Proposta proposta, Usuario[] usuarios)
        {
            var usuariosList = usuarios.ToList();

            string assunto = $"Belterel Parceiro Rural - Proposta nº {proposta.Id} - {proposta.Associado.Nome}";
            string mensagem = $"<p>Proposta nº {proposta.Id} do associado {proposta.Associado.Nome} foi devolvida para você.</p>";

            Enviar(usuariosList, assunto, mensagem);
        }

        /// <summary>
        /// Starts from users of the proposal's service unit that have a Colaborador, then keeps
        /// only unit managers or administrative-financial managers.
        /// </summary>
        private static List<Usuario> ContatosDaAgencia(Proposta proposta)
        {
            var usuarios = proposta.
                UnidadeDeAtendimento.
                UsuariosUnidadeDeAtendimento.
                Select(q => q.Usuario).
                Where(q => q.Colaborador != null).
                ToList();

            usuarios = usuarios.
                Where(q => UsuarioHelper.EhGerenteUnidadeAtendimento(q) || UsuarioHelper.EhGerenteAdministrativoFinanceiro(q)).
                ToList();

            // The collaborator's user is added before the Ativo and e-mail filter below, so it
            // must pass that filter too.
            usuarios.Add(proposta.Colaborador.Usuario);

            usuarios = usuarios.Where(q => q.Ativo && q.Email != string.Empty).ToList();

            // Only the first retailer pre-proposal counts. Its user is added after the filter, so
            // its e-mail is not checked here, though Enviar still drops it if inactive.
            var prePropostaDoLojista = proposta.PrePropostasDoLojista.FirstOrDefault();
            if (prePropostaDoLojista != null)
            {
                usuarios.Add(prePropostaDoLojista.Lojista.Usuario);
            }

            return usuarios;
        }

        /// <summary>
        /// Only the proposal id is queued; the automation job does its own loading and sending.
        /// </summary>
        public void EnviarEmailParaRoboDaAutomacao(int idProposta)
        {
            //Chama Job do Hangfire
            BackgroundJob.Enqueue<IJobEnviadorDeEmailParaAutomacao>(job => job.Enviar(idProposta));
        }

        /// <summary>
        /// Sends to a fixed developer address built in memory, not loaded from the context. Ativo
        /// is set so the filter in Enviar keeps it.
        /// </summary>
        public void Desenvolvimento(string assunto, string mensagem)
        {
            var contatos = new List<Usuario>(1)
            {
                new Domain.Contas.Usuario(){ Email = "desenvolvedor@mail.example", Nome = "Desenvolvedor", Ativo = true},
            };

            Enviar(contatos, assunto, mensagem);
        }

        public void Enviar(List<Usuario> contatos, string assunto, string mensagem)
        {
            // Removes inactive users and repeats. Distinct uses Usuario's own equality, so
            // duplicates are merged only as far as that type defines them.
            contatos = contatos.Where(t => t.Ativo).Distinct().ToList();

            // Logging happens before the configuration check, so the intended recipients are
            // recorded even when sending is disabled.
            Serilog.Log.Logger.Information("Usuários que devem receber e-mail: {Contatos}", contatos.Select(q => q.Email));
            Serilog.Log.Logger.Information("E-mail está habiltado: {EmailHabilitado}", _configuracoes.EmailHabilitado);

            // With e-mail disabled nothing is queued, and callers get no indication of this.
            if (!_configuracoes.EmailHabilitado)
                return;

            if (!contatos.Any())
                return;

            // Hangfire stores job arguments serialized, so only name and e-mail pairs are passed
            // instead of entity objects.
            var contasDeEmail = contatos.
                    Select(q => new ContaDeEmailResponse() { Nome = q.Nome, Email = q.Email }).
                    ToList();

            // The actual delivery happens later in IJobEnviadorDeEmail. Failures there do not
            // surface to the caller of this method.
            BackgroundJob.Enqueue<IJobEnviadorDeEmail>(job => job.Enviar(contasDeEmail, assunto, mensagem));
        }
    }
}
