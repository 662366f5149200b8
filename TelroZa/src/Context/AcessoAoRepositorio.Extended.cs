/*
 * Exposes the integer TipoUsuario column as a TipoDeUsuario enum, cast both ways.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace TelroZa.Context;

public partial class AcessoAoRepositorio
{
    public TipoDeUsuario PerfilUsuario
    {
        get => (TipoDeUsuario)TipoUsuario;
        set => TipoUsuario = (int)value;
    }
}
