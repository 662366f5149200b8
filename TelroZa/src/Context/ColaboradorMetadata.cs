/*
 * Sets the display name of the ContatoDaRevenda flag, and it takes effect only for a type that
 * names this class through MetadataType.
 */
using System.ComponentModel.DataAnnotations;

namespace TelroZa.Context
{
    public sealed class ColaboradorMetadata
    {
        [Display(Name = "É contato da revenda")]
        public bool ContatoDaRevenda
        {
            get;
            set;
        }
    }
}
