/*
 * Registers one route at startup, so a URL with no segments goes to the DatosUserDB controller's
 * UsuariosListDB action, and id is optional.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace MVC3Razor
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "DatosUserDB", action = "UsuariosListDB", id = UrlParameter.Optional });
        }
    }
}
