using System.Web.Mvc;

namespace HelpDesk.Areas.Admin
{
    public class AdminAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get { return "Admin"; }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            // Home is the default action; the namespace keeps same-named controllers outside the
            // area from matching.
            context.MapRoute("Admin_default", "Admin/{controller}/{action}/{id}",
                new { action = "Home", id = UrlParameter.Optional },
                new[] { "HelpDesk.Areas.Admin.Controllers" });
        }
    }
}
