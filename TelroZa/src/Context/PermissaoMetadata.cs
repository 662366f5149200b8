/*
 * Display names for IdMenu and TipoUsuario, which apply to a type that links this class through
 * MetadataType.
 */
using System.ComponentModel;

namespace TelroZa.Context
{
    public sealed class PermissaoMetadata
    {
        [DisplayName("Menu")]
        public string IdMenu
        {
            get;
            set;
        }

        [DisplayName("Tipo Usuário")]
        public string TipoUsuario
        {
            get;
            set;
        }
    }
}
