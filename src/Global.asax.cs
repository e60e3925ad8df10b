using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace HelpDesk
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Area routes are registered before the default route, so they are tried first.
            AreaRegistration.RegisterAllAreas();
            RouteTable.Routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            // Restricting the default route to this namespace keeps it from matching same-named
            // controllers in areas.
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Home", action = "Login", id = UrlParameter.Optional },
                new[] { "HelpDesk.Controllers" });
            // Inserting at index 0 makes this engine be asked for views before the built-in ones.
            ViewEngines.Engines.Insert(0, new PrecompiledViewEngine());
        }
    }
}
