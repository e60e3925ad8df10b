using System.Web.Mvc;
using HelpDesk.Models;

namespace HelpDesk.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Login()
        {
            // Opening the login page ends any current session, so visiting it logs the user out.
            Session.Abandon();
            return View();
        }

        [HttpPost]
        public ActionResult Login(string user_id, string password)
        {
            // Only the first result set is read; a matching user id and password gives one row.
            var users = Db.Query("SELECT user_id, user_name FROM users WHERE user_id = @p0 AND password = @p1", user_id, password)[0];
            if (users.Count == 0)
            {
                ViewBag.Message = "Wrong user id or password.";
                return View();
            }
            Session["UserID"] = users[0]["user_id"];
            Session["UserName"] = users[0]["user_name"];
            return RedirectToAction("Home", "TicketsAdmin", new { area = "Admin" });
        }

        public ActionResult ChangePassword()
        {
            return View();
        }

        [HttpPost]
        public ActionResult ChangePassword(string current_password, string new_password)
        {
            // RETURNING makes the update yield one row per changed user, so Count == 1 means the
            // current password matched. A missing session id goes in as NULL and matches nothing.
            var changed = Db.Query("UPDATE users SET password = @p2 WHERE user_id = @p0 AND password = @p1 RETURNING user_id",
                Session["UserID"], current_password, new_password)[0].Count == 1;
            ViewBag.Message = changed ? "Your password is changed." : "The current password is wrong.";
            return View();
        }
    }
}
