/*
 * Describes a system user with login data, optional role profiles, session, phones, service units
 * and the records the user is linked to, such as evaluations, ready offers, opinions, Proagro
 * insurance items and mortgages. Navigation properties are virtual, following the Entity Framework
 * convention for lazy loading.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.OfertasProntas;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Contas
{
    public class Usuario
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Email { get; set; }
        public bool Ativo { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a user whose value was never set holds DateTime.MinValue.
        /// </summary>
        public DateTime DataDoUltimoLogin { get; set; }
        /// <summary>
        /// Each of these single profiles may be absent, leaving the property null.
        /// </summary>
        public virtual Colaborador Colaborador { get; set; }
        public virtual TecnicoAgronomo TecnicoAgronomo { get; set; } 
        public virtual Vendedor Vendedor { get; set; } 
        public virtual Lojista Lojista { get; set; }
        public virtual SessaoDoUsuario Sessao { get; set; }
        /// <summary>
        /// Every collection starts as an empty HashSet, so a newly built Usuario can be added to
        /// without null checks.
        /// </summary>
        public virtual ICollection<Anexo> AnexosSubstituidos { get; set; } = new HashSet<Anexo>();
        public virtual ICollection<Telefone> Telefones { get; set; } = new HashSet<Telefone>();
        public virtual ICollection<UsuarioUnidadeDeAtendimento> UsuariosUnidadeDeAtendimento { get; set; } = new HashSet<UsuarioUnidadeDeAtendimento>();
        public virtual ICollection<Avaliacao> Avaliacoes { get; set; } = new HashSet<Avaliacao>();
        public virtual ICollection<OfertaPronta> OfertsaProntas { get; set; } = new HashSet<OfertaPronta>();
        public virtual ICollection<ParecerDoLojista> PareceresDaPrePropostaDoLojista { get; set; } = new HashSet<ParecerDoLojista>();
        public virtual ICollection<SeguroProagro> SegurosProagro { get; set; } = new HashSet<SeguroProagro>();
        public virtual ICollection<ProcessoDeDesistenciaDoSeguroProagro> ProcessosDeDesistenciaDoSeguroProagro { get; set; } = new HashSet<ProcessoDeDesistenciaDoSeguroProagro>();
        public virtual ICollection<ParecerDoSeguroProagro> PareceresDoSeguroProagro { get; set; } = new HashSet<ParecerDoSeguroProagro>();
        public virtual ICollection<Hipoteca> Hipotecas { get; set; } = new HashSet<Hipoteca>();
    }
}
