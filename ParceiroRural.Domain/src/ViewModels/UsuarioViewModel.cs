using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// User account as edited with its role (colaborador, técnico, lojista, vendedor).
    /// </summary>
    public sealed class UsuarioViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Senha { get; set; }
        public string Email { get; set; }
        public bool Ativo { get; set; }
        public DateTime DataDoUltimoLogin { get; set; }
        public List<TelefoneViewModel> Telefones { get; set; } = new List<TelefoneViewModel>();
        public List<UsuarioUnidadeDeAtendimentoViewModel> UsuariosUnidadeDeAtendimento { get; set; } = new List<UsuarioUnidadeDeAtendimentoViewModel>();
    }
}
