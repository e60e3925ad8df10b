using System.IO;
using System.Web.Mvc;

namespace HelpDesk
{
    // Finds the views that are compiled into this assembly: the class of ~/Areas/A/Views/C/V.cshtml
    // is ASP._Page_Areas_A_Views_C_V_cshtml. Views kept as .cshtml files are left to the RazorViewEngine.
    public class PrecompiledViewEngine : IViewEngine
    {
        public ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache)
        {
            var area = controllerContext.RouteData.DataTokens["area"] as string;
            var path = (area == null ? "~/" : "~/Areas/" + area + "/") + "Views/"
                + controllerContext.RouteData.GetRequiredString("controller") + "/" + viewName + ".cshtml";
            // Example: "~/Areas/Admin/Views/TicketsAdmin/AdminViewTicket.cshtml" drops "~/" and
            // turns every '/' and '.' into '_', giving
            // ASP._Page_Areas_Admin_Views_TicketsAdmin_AdminViewTicket_cshtml.
            var type = GetType().Assembly.GetType("ASP._Page_" + path.Substring(2).Replace('/', '_').Replace('.', '_'));
            if (type == null)
                return new ViewEngineResult(new[] { path });
            return new ViewEngineResult(new PrecompiledView(controllerContext, path, type), this);
        }

        public ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache)
        {
            // Partial views are never served from here.
            return new ViewEngineResult(new string[0]);
        }

        public void ReleaseView(ControllerContext controllerContext, IView view)
        {
        }

        class PrecompiledView : RazorView
        {
            readonly System.Type type;

            /// <summary>
            /// No layout path is given and _ViewStart pages are not run, so each view has to set
            /// Layout itself.
            /// </summary>
            public PrecompiledView(ControllerContext controllerContext, string path, System.Type type)
                : base(controllerContext, path, null, false, null)
            {
                this.type = type;
            }

            public override void Render(ViewContext viewContext, TextWriter writer)
            {
                RenderView(viewContext, writer, System.Activator.CreateInstance(type));
            }
        }
    }
}
