using System.Configuration;
using ParceiroRural.Domain.Components;

namespace DraleVel.Components
{
    /// <summary>
    /// Attachments are stored under the folder of the DiretorioBase app setting.
    /// </summary>
    public sealed class HostingEnvironment : IHostingEnvironment
    {
        public string AttachmentPath() => ConfigurationManager.AppSettings["DiretorioBase"];
    }
}
