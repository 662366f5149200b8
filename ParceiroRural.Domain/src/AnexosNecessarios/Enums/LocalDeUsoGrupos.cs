/*
 * Attribute classes that tag LocalDeUso members with a group. An abstract base stores a fixed
 * description. Each sealed subclass has a parameterless constructor that passes its own group
 * name, so the attribute is applied without arguments. Code can read Descricao from any subclass
 * through the base type.
 */
using System;

namespace ParceiroRural.Domain.AnexosNecessarios.Enums
{
    /// <summary>
    /// Without an AttributeUsage declaration, the defaults apply. It can go on any target, and each
    /// subclass once per element, though different subclasses could still share a member.
    /// </summary>
    public abstract class LocalDeUsoGrupoBase : Attribute
    {
        protected LocalDeUsoGrupoBase(string descricao)
        {
            Descricao = descricao;
        }

        /// <summary>
        /// Get-only, so the text fixed by the subclass constructor cannot change afterwards.
        /// </summary>
        public string Descricao { get; }
    }

    public sealed class LocalDeUsoProposta : LocalDeUsoGrupoBase
    {
        public LocalDeUsoProposta() : base("Proposta")
        {
        }
    }

    public sealed class LocalDeUsoProagro : LocalDeUsoGrupoBase
    {
        public LocalDeUsoProagro() : base("Proagro")
        {
        }
    }

    public sealed class LocalDeUsoRevenda : LocalDeUsoGrupoBase
    {
        public LocalDeUsoRevenda() : base("Revenda")
        {
        }
    }

    public sealed class LocalDeUsoDossie : LocalDeUsoGrupoBase
    {
        public LocalDeUsoDossie() : base("Dossiê")
        {
        }
    }

    public sealed class LocalDeUsoLojista : LocalDeUsoGrupoBase
    {
        public LocalDeUsoLojista() : base("Lojista")
        {
        }
    }
}
