using System.Web.Mvc;
using HelpDesk.Models;

namespace HelpDesk.Areas.Admin.Controllers
{
    public class TicketsAdminController : Controller
    {
        const string TimeFormat = "'DD Mon YYYY HH24:MI'";

        public ActionResult AdminViewTicket(int ticketid)
        {
            ViewBag.ticketid = ticketid;
            ViewBag.user_id = Session["UserID"];
            return View();
        }

        public ActionResult ViewTicketDetail(int ticketid, string user_id)
        {
            return Json(Db.Query(
                "SELECT ticket_id, subject, to_char(created, " + TimeFormat + ") AS created, generated_by_name, generated_by FROM tickets WHERE ticket_id = @p0;" +
                "SELECT c.row_id, c.user_id, u.user_name, to_char(c.created, " + TimeFormat + ") AS created, c.comment" +
                " FROM comments c JOIN users u ON u.user_id = c.user_id WHERE c.ticket_id = @p0 ORDER BY c.created, c.row_id;" +
                "SELECT f.reference_id, f.file_name, f.fileuniqueid FROM ticket_files f" +
                " JOIN comments c ON c.row_id = f.reference_id WHERE c.ticket_id = @p0 ORDER BY f.file_id;" +
                "SELECT assignee AS tickettoreply FROM tickets WHERE ticket_id = @p0", ticketid), JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult ticketdata()
        {
            return Json(Db.Query(
                "SELECT team AS \"group\", user_id, user_name FROM users ORDER BY team, user_name;" +
                "SELECT priority_id, priority_name FROM priorities ORDER BY priority_id;" +
                "SELECT brand_id, brand_name FROM brands ORDER BY brand_id;" +
                "SELECT status_id, status_name FROM statuses ORDER BY status_id"));
        }

        public ActionResult TicketDashboard(int? ticketno)
        {
            ViewBag.Title = "Tickets";
            ViewBag.ticketno = ticketno;
            return View("TicketDashboard", Db.Query(
                "SELECT t.ticket_id, t.subject, s.status_name, u.user_name AS assignee FROM tickets t" +
                " JOIN statuses s ON s.status_id = t.status_id LEFT JOIN users u ON u.user_id = t.assignee ORDER BY t.ticket_id DESC")[0]);
        }

        public ActionResult Home()
        {
            return TicketDashboard(null);
        }
    }
}
