namespace ParceiroRural.Domain.Permissoes
{
    /// <summary>
    /// Menu permission types of the users who are not collaborators. Permissao.TipoUsuario stores
    /// TipoDeUsuario numbers, so each value is the TipoDeUsuario of the same role.
    /// </summary>
    public enum TipoUsuarioPermissao
    {
        /// <summary>TipoDeUsuario.ResponsavelPelaAnaliseTecnica</summary>
        TecnicoAgronomo = 7,

        /// <summary>TipoDeUsuario.GerenteDaAnaliseTecnica</summary>
        Gerente = 9,

        /// <summary>TipoDeUsuario.Revenda</summary>
        VendedorLojista = 13,

        /// <summary>TipoDeUsuario.Lojista</summary>
        Lojista = 15
    }
}
