/*
 * Holds the credentials posted by a login form, and data annotations mark both fields as required
 * and label them Login and Senha.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class LogOnModel
    {
        [Required]
        [DisplayName("Login")]
        [Display(Name = "Login")]
        public string UserName { get; set; }

        /// <summary>
        /// DataType.Password marks the field as a password, so MVC editor helpers render it as
        /// masked input.
        /// </summary>
        [Required]
        [DataType(DataType.Password)]
        [DisplayName("Senha")]
        [Display(Name = "Senha")]
        public string Password { get; set; }
    }
}
