/*
 * Sets static values on the shared PrivatraUtilController base: the system name, and a debug flag
 * set to false.
 */
using System.Web;
using PrivatraUtil3.Controller;

namespace DraleVel
{
    internal static class PrivatraControllerConfig
    {
        internal static void ConfigureBaseController()
        {
            PrivatraUtil3.Controller.PrivatraUtilController.NOME_SISTEMA = "Belterel Sydavia Rural";
            PrivatraUtilController.DEBUG = false;
        }
    }
}
