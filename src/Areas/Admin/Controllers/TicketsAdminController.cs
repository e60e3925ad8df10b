using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using HelpDesk.Models;
using Npgsql;

namespace HelpDesk.Areas.Admin.Controllers
{
    public class TicketsAdminController : Controller
    {
        /// <summary>
        /// The quotes are part of the value, so it drops into to_char as a SQL literal: day, short
        /// month, year, then 24-hour time.
        /// </summary>
        const string TimeFormat = "'DD Mon YYYY HH24:MI'";

        public ActionResult AdminViewTicket(int ticketid)
        {
            ViewBag.ticketid = ticketid;
            ViewBag.user_id = Session["UserID"];
            return View();
        }

        public ActionResult ViewTicketDetail(int ticketid, string user_id)
        {
            // The view reads these result sets by position: [0] ticket, [1] thread, [2] files, [3]
            // assignee. Keep this SELECT order.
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
            // The quotes are needed because GROUP is a reserved word. The view reads
            // res[0][i].group and builds its option groups in this order.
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
            // The view name is given explicitly so that Home, which calls this, still renders
            // TicketDashboard. LEFT JOIN keeps tickets that have no assignee.
            return View("TicketDashboard", Db.Query(
                "SELECT t.ticket_id, t.subject, s.status_name, u.user_name AS assignee FROM tickets t" +
                " JOIN statuses s ON s.status_id = t.status_id LEFT JOIN users u ON u.user_id = t.assignee ORDER BY t.ticket_id DESC")[0]);
        }

        public ActionResult Home()
        {
            return TicketDashboard(null);
        }

        [HttpPost]
        public ActionResult Upload()
        {
            var folder = Server.MapPath("~/Uploads/TicketFiles/");
            Directory.CreateDirectory(folder);
            var saved = new List<object>();
            for (var i = 0; i < Request.Files.Count; i++)
            {
                var file = Request.Files[i];
                // Only the part after the last path separator of the client's name is kept.
                var filename = Path.GetFileName(file.FileName);
                var fileuniqueid = Guid.NewGuid().ToString("N");
                // The view links to the same "<fileuniqueid>$@$<name>" form, so the two must
                // change together.
                file.SaveAs(Path.Combine(folder, fileuniqueid + "$@$" + filename));
                saved.Add(new { filename, fileuniqueid });
            }
            return Json(saved);
        }

        // Saves the answer as the signed-in user's comment, moves the ticket to laststatus and assignee,
        // ties the uploaded files to the comment and mails the assignee; nothing is kept when any step fails.
        [HttpPost, ValidateInput(false)]
        public ActionResult UpdateTicket(int ticket_id, string subject, string comment, string assignee, int laststatus,
            string attached_files, string arrPrevcomments, string ccs)
        {
            var json = new JavaScriptSerializer();
            try
            {
                using (var connection = Db.Open())
                using (var transaction = connection.BeginTransaction())
                {
                    var rowId = Db.Query(connection, "INSERT INTO comments (ticket_id, user_id, comment) VALUES (@p0, @p1, @p2) RETURNING row_id",
                        ticket_id, Session["UserID"], comment)[0][0]["row_id"];
                    // The page always sends an empty subject. NULLIF turns it into NULL, so the
                    // stored subject stays.
                    Db.Query(connection, "UPDATE tickets SET status_id = @p1, assignee = @p2, subject = COALESCE(NULLIF(@p3, ''), subject) WHERE ticket_id = @p0",
                        ticket_id, laststatus, assignee, subject ?? "");
                    // The view sends {"filename":"0"} when there are no attachments, and that
                    // entry is skipped here.
                    foreach (var file in json.Deserialize<List<Dictionary<string, string>>>(attached_files).Where(f => f["filename"] != "0"))
                        Db.Query(connection, "INSERT INTO ticket_files (reference_id, file_name, fileuniqueid) VALUES (@p0, @p1, @p2)",
                            rowId, file["filename"], file["fileuniqueid"]);
                    SendMail(connection, ticket_id, comment, json.Deserialize<List<Dictionary<string, object>>>(arrPrevcomments), ccs);
                    // Commit comes after the mail, so a mail failure leaves the transaction
                    // uncommitted when it is disposed.
                    transaction.Commit();
                }
                return Json(new { ticket_id });
            }
            catch (Exception ex)
            {
                // Errors come back as ordinary JSON; the view alerts ErrorMessage.
                return Json(new { ErrorMessage = ex.Message });
            }
        }

        static void SendMail(NpgsqlConnection connection, int ticketId, string comment, List<Dictionary<string, object>> earlier, string ccs)
        {
            // The inner join needs the assignee to match a user row; otherwise there is no first
            // row to read.
            var ticket = Db.Query(connection, "SELECT t.subject, u.email FROM tickets t JOIN users u ON u.user_id = t.assignee WHERE t.ticket_id = @p0", ticketId)[0][0];
            var title = "Ticket #" + ticketId + ": " + ticket["subject"];
            var body = new StringBuilder("<h3>" + HttpUtility.HtmlEncode(title) + "</h3>" + comment);
            // An arrPrevcomments of "null" deserializes to null and adds nothing. The keys read
            // here are those of the thread rows from ViewTicketDetail.
            foreach (var c in earlier ?? new List<Dictionary<string, object>>())
                body.Append("<hr /><p><b>" + HttpUtility.HtmlEncode(c["user_name"] + " (" + c["user_id"] + ")") + "</b> "
                    + HttpUtility.HtmlEncode(c["created"]) + "</p>" + c["comment"]);
            var settings = ConfigurationManager.AppSettings;
            using (var message = new MailMessage(settings["MailFrom"], (string)ticket["email"], title, body.ToString()) { IsBodyHtml = true })
            using (var smtp = new SmtpClient(settings["SmtpHost"], int.Parse(settings["SmtpPort"])))
            {
                // "a, ,b" gives the CCs "a" and "b"; blank entries are dropped.
                foreach (var cc in (ccs ?? "").Split(',').Where(a => a.Trim() != ""))
                    message.CC.Add(cc.Trim());
                smtp.Send(message);
            }
        }
    }
}
