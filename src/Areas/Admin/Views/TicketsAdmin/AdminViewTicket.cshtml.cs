/*
 * Renders the admin page for reading and replying to one help-desk ticket. The server writes fixed
 * markup: a left panel with assignee, priority, brand and CC fields, a main column, a footer of
 * submit buttons and a scripts section. Nearly all of the data arrives later through client
 * script. On load the script fills the dropdowns from ticketdata, then loads the ticket header,
 * comment thread and stored attachments from ViewTicketDetail. Each picked file is posted on its
 * own to Upload, and its returned unique id is kept in addfileList. A submit button validates the
 * form, posts the reply with those ids and the chosen status to UpdateTicket, then redirects to
 * TicketDashboard.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security.Claims;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using Microsoft.CSharp.RuntimeBinder;
    using global_asax = HelpDesk.MvcApplication;
    
    /// <summary>
    /// The page is typed on object, so it reads no model. The ticket id and user id it needs come
    /// through ViewBag, and the signed-in user's name and id come from Session.
    /// </summary>
    public class _Page_Areas_Admin_Views_TicketsAdmin_AdminViewTicket_cshtml : System.Web.Mvc.WebViewPage<object>
    {
        public _Page_Areas_Admin_Views_TicketsAdmin_AdminViewTicket_cshtml()
        {
        }
        /// <summary>
        /// Exposes the running application object as HelpDesk.MvcApplication through a direct cast.
        /// The cast throws InvalidCastException if the context's application instance is of any
        /// other type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        /// <summary>
        /// Writes the page top to bottom in one pass. Plain markup goes straight to the output,
        /// while each DefineSection call only registers a callback. The layout set below decides
        /// where LeftSection, Footer and scripts appear, so the order in which they are defined
        /// here does not fix their place in the final page.
        /// </summary>
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 2 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
  
    // The layout must render all three sections this view defines: LeftSection, Footer and
    // scripts. MVC throws when a view defines a section its layout never renders, so any
    // replacement layout has to render all three.
    ViewBag.Title = "AdminViewTicket";
    Layout = "~/Areas/Admin/Views/Shared/_LayoutAdminDet.cshtml";

#line default
#line hidden
// Page-local styles. p_btn styles the removable chips that list pending uploads, with a red fa
// icon inside each. highlight and highlight_curr are the two classes the thread builder chooses
// between, by whether a comment's author matches the current user. Both keep inline images within
// the thread width. thread_heading lays out name, id and time on one wrapping line, and
// ticket_backbtn styles the back link in the top bar.
WriteLiteral("\r\n\r\n<style>\r\n    input, select, textarea {\r\n        max-width: 100%;\r\n    }\r\n\r\n    .p_btn {\r\n        background-color: none;\r\n        border: 1px solid #0673D9;\r\n        color: #0673D9;\r\n        padding: 4px 8px;\r\n        font-size: 12px;\r\n        cursor: pointer;\r\n        display: inline-block;\r\n        border-radius: .25rem;\r\n        -moz-border-radius: .25rem;\r\n        -webkit-border-radius: .25rem;\r\n    }\r\n\r\n        .p_btn > .fa {\r\n            color: #f80808;\r\n        }\r\n\r\n    .commentbox {\r\n        border: 1px solid;\r\n        border-color: #ccc !important;\r\n        padding: 5px 5px;\r\n    }\r\n\r\n    \r\n    \r\n\r\n    .highlight > img {\r\n        height: auto; /* probably looks neater if auto */\r\n        max-width: 100% !important; /* double width image to show only first quarter */\r\n        width: initial !important; /* double width image to show only first quarter */\r\n        vertical-align: bottom; /* moves image to true text bottom */\r\n    }\r\n\r\n    .highlight_curr > img {\r\n        height: auto; /* probably looks neater if auto */\r\n        max-width: 100% !important; /* double width image to show only first quarter */\r\n        width: initial !important; /* double width image to show only first quarter */\r\n        vertical-align: bottom; /* moves image to true text bottom */\r\n    }\r\n\r\n\r\n    /* #FFF6D9*/\r\n\r\n    .thread_heading {\r\n        font-size: 16px !important;\r\n        font-weight: 600;\r\n        display: inline-flex;\r\n        align-items: center;\r\n        flex-wrap: wrap;\r\n    }\r\n\r\n\r\n    .ticket_backbtn {\r\n        display: flex;\r\n        padding: 8px 20px;\r\n        background: #00baf2;\r\n        color: #fff;\r\n        border-radius: 30px;\r\n        align-items: center;\r\n        justify-content: space-between;\r\n        width: 80px;\r\n        font-size: 16px;\r\n    }\r\n</style>\r\n<link");

// Href maps the ~ path onto the application's virtual root. The select2 stylesheet, like every
// other Href target below, therefore still resolves when the site runs under a sub-path rather
// than at the domain root.
WriteAttribute("href", Tuple.Create(" href=\"", 1923), Tuple.Create("\"", 1958)
, Tuple.Create(Tuple.Create("", 1930), Tuple.Create<System.Object, System.Int32>(Href("~/assets/css/select2.min.css")
, 1930), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n<link");

// Stylesheet for the tag editor that the txtccs box turns into once tagsinput.js, loaded in the
// scripts section, has run.
WriteAttribute("href", Tuple.Create(" href=\"", 1986), Tuple.Create("\"", 2019)
, Tuple.Create(Tuple.Create("", 1993), Tuple.Create<System.Object, System.Int32>(Href("~/assets/css/tagsinput.css")
, 1993), false)
);

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" />\r\n<script");

// CKFinder and CKEditor load here as blocking scripts in the body. They come ahead of the inline
// script under the description box, which calls CKEDITOR.replace and CKFinder.setupCKEditor as
// soon as it is parsed. Moving these two tags below that inline script would leave CKEDITOR and
// CKFinder undefined when it runs.
WriteAttribute("src", Tuple.Create(" src=\"", 2049), Tuple.Create("\"", 2085)
, Tuple.Create(Tuple.Create("", 2055), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/ckfinder/ckfinder.js")
, 2055), false)
);

WriteLiteral("></script>\r\n<script");

WriteAttribute("src", Tuple.Create(" src=\"", 2105), Tuple.Create("\"", 2141)
, Tuple.Create(Tuple.Create("", 2111), Tuple.Create<System.Object, System.Int32>(Href("~/Scripts/ckeditor/ckeditor.js")
, 2111), false)
);

WriteLiteral("></script>\r\n");

            // Left panel of ticket fields. Every dropdown is rendered with no options, from
            // Enumerable.Empty, and gets its entries only when bindmaster's request to ticketdata
            // succeeds; until then the selects are empty. Html.DropDownList and Html.TextBox use
            // the given name as both name and id, and the script finds each control by that id.
            // Renaming a control here means renaming it in the script too.
            DefineSection("LeftSection", () => {
                WriteLiteral("\r\n    <div");

                WriteLiteral(" class=\"logo_section hidden-xs\"");

                WriteLiteral(">\r\n        <div");

                WriteLiteral(" class=\"main_logo\"");

                WriteLiteral(">\r\n            <img");

                WriteAttribute("src", Tuple.Create(" src=\"", 2268), Tuple.Create("\"", 2295)
                , Tuple.Create(Tuple.Create("", 2274), Tuple.Create<System.Object, System.Int32>(Href("~/assets/img/logo.png")
                , 2274), false)
                );

                WriteLiteral(" class=\"img-fluid\"");

                WriteLiteral(" alt=\"Brightway Rewards Logo\"");

                WriteLiteral(">\r\n        </div>\r\n    </div>\r\n\r\n    <div");

                WriteLiteral(" class=\"mt-5 hidden-xs hidden_md\"");

                WriteLiteral("></div>\r\n    ");

                WriteLiteral("\r\n    <div");

                WriteLiteral(" class=\"ticket_input_section\"");

                WriteLiteral(">\r\n        <div");

                WriteLiteral(" class=\"input_block\"");

                WriteLiteral(">\r\n");

                WriteLiteral("            ");

#line 1171 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
       // The asterisk marks assignee as the required choice. addticket rejects the placeholder
       // value '0' and writes its message into the spnddlassignee span that follows the select.
       Write(Html.Label("Assignee", new { @class = "" }));

#line default
#line hidden
                WriteLiteral(" *\r\n            <div");

                WriteLiteral(" class=\"ticket_select\"");

                WriteLiteral(">\r\n");

                WriteLiteral("                ");

#line 1173 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
           // Filled by bindmaster from the first list in the ticketdata response, grouped into
           // optgroups by each user's group and then wrapped by select2. The chosen user id is
           // copied into hdntickettoreply and sent as assignee by savedata.
           Write(Html.DropDownList("ddlassignee", Enumerable.Empty<SelectListItem>(), new { @class = "" }));

#line default
#line hidden
                WriteLiteral("\r\n            </div>\r\n            <span");

                // The only error span in this panel with an id. addticket addresses it by that id
                // instead of by its position next to the select.
                WriteLiteral(" id=\"spnddlassignee\"");

                WriteLiteral(" style=\"display:none;\"");

                WriteLiteral(" class=\"text-danger\"");

                WriteLiteral("></span>\r\n        </div>\r\n\r\n        <div");

                WriteLiteral(" class=\"input_block\"");

                WriteLiteral(">\r\n");

                WriteLiteral("            ");

#line 1178 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
       Write(Html.Label("Priority", new { @class = "" }));

#line default
#line hidden
                WriteLiteral("\r\n            <div");

                WriteLiteral(" class=\"ticket_select\"");

                WriteLiteral(">\r\n");

                WriteLiteral("                ");

#line 1180 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
           // Filled from the second list of the ticketdata response as priority_id and
           // priority_name pairs, after a '-- Select --' entry worth '0'.
           Write(Html.DropDownList("ddlpriority", Enumerable.Empty<SelectListItem>(), new { @class = "" }));

#line default
#line hidden
                WriteLiteral("\r\n                <span");

                WriteLiteral(" style=\"display:none;\"");

                WriteLiteral(" class=\"text-danger\"");

                WriteLiteral("></span>\r\n            </div>\r\n        </div>\r\n        <div");

                WriteLiteral(" class=\"input_block\"");

                WriteLiteral(">\r\n");

                WriteLiteral("            ");

#line 1185 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
       Write(Html.Label("Brand", new { @class = "" }));

#line default
#line hidden
                WriteLiteral("\r\n            <div");

                WriteLiteral(" class=\"ticket_select\"");

                WriteLiteral(">\r\n");

                WriteLiteral("                ");

#line 1187 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
           // Filled from the third list of the ticketdata response as brand_id and brand_name
           // pairs, after a '-- Select --' entry worth '0'.
           Write(Html.DropDownList("ddlbrand", Enumerable.Empty<SelectListItem>(), new { @class = "" }));

#line default
#line hidden
                WriteLiteral("\r\n                <span");

                WriteLiteral(" style=\"display:none;\"");

                WriteLiteral(" class=\"text-danger\"");

                WriteLiteral("></span>\r\n            </div>\r\n        </div>\r\n        ");

                WriteLiteral("\r\n        <div");

                WriteLiteral(" class=\"input_block\"");

                WriteLiteral(">\r\n");

                WriteLiteral("            ");

#line 1193 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
       Write(Html.Label("CCs", new { @class = "" }));

#line default
#line hidden
                WriteLiteral("\r\n            <div");

                WriteLiteral(" class=\"ticket_input\"");

                WriteLiteral(">\r\n");

                WriteLiteral("                ");

#line 1195 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
           // MVC turns the underscore in data_role into a hyphen, so the box is written with
           // data-role="tagsinput", the marker the tags-input script keys on. Whatever the box
           // holds, read as $('#txtccs').val(), is sent unchanged as ccs by savedata.
           Write(Html.TextBox("txtccs", "", new { @class = "", @style = "width:100%", data_role = "tagsinput" }));

#line default
#line hidden
                WriteLiteral("\r\n                ");

                WriteLiteral("\r\n                <span");

                WriteLiteral(" style=\"display:none;\"");

                WriteLiteral(" class=\"text-danger\"");

                WriteLiteral("></span>\r\n            </div>\r\n        </div>\r\n    </div>\r\n");

            }

            );

// Main column. The ticket number, subject and info line below start empty, and the
// ViewTicketDetail callback in the scripts section fills them.
WriteLiteral("<div");

WriteLiteral(" class=\"bg-white pl-4\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"pt-3 w-100 hidden-xs\"");

WriteLiteral("></div>\r\n<div");

WriteLiteral(" class=\"top_section d-flex align-items-center justify-content-between\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"pt-2 hidden_lg\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"d-flex align-items-center justify-content-start\"");

WriteLiteral(">\r\n            <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" id=\"toggle_menu\"");

WriteLiteral(" class=\"sidemenu\"");

WriteLiteral("><img");

WriteAttribute("src", Tuple.Create(" src=\"", 4802), Tuple.Create("\"", 4834)
, Tuple.Create(Tuple.Create("", 4808), Tuple.Create<System.Object, System.Int32>(Href("~/assets/img/side_menu.svg")
, 4808), false)
);

WriteLiteral(" class=\"img-fluid\"");

WriteLiteral(" alt=\"\"");

WriteLiteral("></a>\r\n            <div");

WriteLiteral(" class=\"logo_section\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"main_logo\"");

WriteLiteral(">\r\n                    <img");

WriteAttribute("src", Tuple.Create(" src=\"", 4972), Tuple.Create("\"", 4999)
, Tuple.Create(Tuple.Create("", 4978), Tuple.Create<System.Object, System.Int32>(Href("~/assets/img/logo.png")
, 4978), false)
);

WriteLiteral(" class=\"img-fluid\"");

WriteLiteral(" alt=\"Brightway Rewards Logo\"");

WriteLiteral(">\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div");

// The search box is written here but hidden by the ready handler as soon as the page loads, so it
// stays out of view on this ticket page.
WriteLiteral(" class=\"top_search hidden-xs\"");

WriteLiteral(">\r\n        <input");

WriteLiteral(" type=\"search\"");

WriteLiteral(" id=\"txtsearch\"");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" placeholder=\"Search...\"");

WriteLiteral(">\r\n    </div>\r\n    <div");

WriteLiteral(" class=\"top_nav\"");

WriteLiteral(">\r\n        <nav");

WriteLiteral(" class=\"navbar navbar-expand-lg navbar-light\"");

WriteLiteral(">\r\n            <ul");

WriteLiteral(" class=\"\"");

WriteLiteral(">\r\n                <li");

WriteLiteral(" class=\"nav-item\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"ticket_backbtn\"");

// Steps back one entry in the browser history rather than to a fixed URL, so it returns to
// whichever page opened this ticket. The href="#" only keeps the anchor clickable.
WriteLiteral(" onclick=\"javascript:window.history.go(-1);\"");

WriteLiteral(">\r\n                        <img");

WriteAttribute("src", Tuple.Create(" src=\"", 5542), Tuple.Create("\"", 5572)
, Tuple.Create(Tuple.Create("", 5548), Tuple.Create<System.Object, System.Int32>(Href("~/assets/img/backBtn.png")
, 5548), false)
);

WriteLiteral(" class=\"img-fluid\"");

WriteLiteral(" alt=\"Home\"");

WriteLiteral("  title=\"Back\"");

WriteLiteral(">\r\n                    </a>\r\n                </li>\r\n                <li");

WriteLiteral(" class=\"nav-item active\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" class=\"nav-link\"");

// Giving area Admin keeps the Home link on the TicketsAdmin controller inside the Admin area,
// whatever route served this page.
WriteAttribute("href", Tuple.Create(" href=\"", 5753), Tuple.Create("\"", 5825)
, Tuple.Create(Tuple.Create("", 5760), Tuple.Create<System.Object, System.Int32>(Url.Action("Home", "TicketsAdmin", new { area = "Admin" })
, 5760), false)
);

WriteLiteral(">\r\n                        <img");

WriteAttribute("src", Tuple.Create(" src=\"", 5857), Tuple.Create("\"", 5889)
, Tuple.Create(Tuple.Create("", 5863), Tuple.Create<System.Object, System.Int32>(Href("~/assets/img/home_icon.svg")
, 5863), false)
);

WriteLiteral(" class=\"img-fluid\"");

WriteLiteral(" alt=\"Home\"");

WriteLiteral(" title=\"Home\"");

WriteLiteral(">\r\n                    </a>\r\n                </li>                \r\n                <li");

WriteLiteral(" class=\"nav-item dropdown\"");

WriteLiteral(">\r\n                    <a");

WriteLiteral(" class=\"nav-link\"");

WriteLiteral(" href=\"#\"");

// The id ties this toggle to the menu below through aria-labelledby, and data-toggle="dropdown"
// marks it for the dropdown script to open that menu on click.
WriteLiteral(" id=\"navbarDropdownMenuLink\"");

WriteLiteral(" role=\"button\"");

WriteLiteral(" data-toggle=\"dropdown\"");

WriteLiteral(" aria-haspopup=\"true\"");

WriteLiteral(" aria-expanded=\"false\"");

WriteLiteral(">\r\n                        <img");

WriteAttribute("src", Tuple.Create(" src=\"", 6235), Tuple.Create("\"", 6270)
, Tuple.Create(Tuple.Create("", 6241), Tuple.Create<System.Object, System.Int32>(Href("~/assets/img/profile_icon.svg")
, 6241), false)
);

WriteLiteral(" class=\"img-fluid\"");

WriteLiteral(" alt=\"Profile\"");

WriteLiteral("  title=\"User Actions\"");

WriteLiteral(">\r\n                    </a>\r\n                    <div");

WriteLiteral(" class=\"dropdown-menu dropdown-menu-right\"");

WriteLiteral(" aria-labelledby=\"navbarDropdownMenuLink\"");

WriteLiteral(">\r\n");

#line 1253 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                         // The user's name is shown only when the session holds one. It is
                         // lower-cased here and the inline text-transform capitalize restyles it,
                         // so a stored ADMIN USER displays as Admin User. Write HTML-encodes the
                         // text.
                         if (Session["UserName"] != null)
                        {

#line default
#line hidden
WriteLiteral("                            <div");

WriteLiteral(" style=\"text-align:center;text-transform:capitalize;\"");

WriteLiteral(">");

#line 1255 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                                                                                           Write(Session["UserName"].ToString().ToLower());

#line default
#line hidden
WriteLiteral(" </div>\r\n");

#line 1256 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                        }

#line default
#line hidden
WriteLiteral("                        <div");

WriteLiteral(" class=\"dropdown-divider\"");

WriteLiteral("></div>\r\n                        <a");

WriteLiteral(" class=\"dropdown-item\"");

// area = "" drops the ambient Admin area so these links reach the root Home controller's actions.
// Without it, Url.Action would keep the current area and point into Admin.
WriteAttribute("href", Tuple.Create(" href=\"", 6823), Tuple.Create("\"", 6892)
, Tuple.Create(Tuple.Create("", 6830), Tuple.Create<System.Object, System.Int32>(Url.Action("ChangePassword", "Home", new { area = "" })
, 6830), false)
);

WriteLiteral(">Change Password</a>\r\n                        <a");

WriteLiteral(" class=\"dropdown-item\"");

WriteAttribute("href", Tuple.Create(" href=\"", 6963), Tuple.Create("\"", 7023)
, Tuple.Create(Tuple.Create("", 6970), Tuple.Create<System.Object, System.Int32>(Url.Action("Login", "Home", new { area = "" })
, 6970), false)
);

WriteLiteral(">Logout</a>\r\n                    </div>\r\n                </li>\r\n            </ul>\r\n        </nav>\r\n    </div>\r\n</div>\r\n<div");

WriteLiteral(" class=\"top_section mt-2 d-flex align-items-start justify-content-between bb1\"");

WriteLiteral(">\r\n    <div>\r\n        <h5");

WriteLiteral(" class=\"ticket_no\"");

WriteLiteral("></h5>\r\n        <h3");

WriteLiteral(" class=\"ticket_name\"");

WriteLiteral("></h3>\r\n        <p");

WriteLiteral(" class=\"ticket_info\"");

WriteLiteral("><span");

WriteLiteral(" class=\"sep\"");

WriteLiteral("></span></p>\r\n    </div>\r\n\r\n</div>\r\n<div");

WriteLiteral(" class=\"main_block_ta\"");

WriteLiteral(">\r\n    <div");

// The reply editor block starts hidden through its inline style. Its textarea, file input and
// attachment list are still built, and the script reads them on submit.
WriteLiteral(" class=\"comment_section\"");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(">\r\n\r\n\r\n\r\n\r\n        <div");

WriteLiteral(" class=\"comment_area\"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

#line 1288 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
       // The textarea is replaced by a CKEditor instance in the script right after it. addticket
       // and savedata therefore read the reply with CKEDITOR.instances.txtDescription.getData(),
       // not from the textarea's own value.
       Write(Html.TextArea("txtDescription", "", new { @class = "comment_input", @style = "width:100%" })); 

#line default
#line hidden
// The editor is set to 250 px high and full width. Plain Enter inserts a <br> and Shift+Enter
// starts a new paragraph. CKFinder gets its base folder from Url.Content, so its file browser
// resolves under the application's virtual root.
WriteLiteral("\r\n            <script>\r\n                CKEDITOR.replace(\'txtDescription\', {\r\n                    height: 250,\r\n                    width: \'100%\',\r\n                    enterMode: CKEDITOR.ENTER_BR,\r\n                    // Pressing Shift+Enter will create a new <p> element.\r\n                    shiftEnterMode: CKEDITOR.ENTER_P\r\n                });\r\n                 CKFinder.setupCKEditor(null,\'");

#line 1297 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                                        Write(Url.Content("~/Scripts/ckfinder/"));

#line default
#line hidden
WriteLiteral("\');\r\n            </script>\r\n            <div");

WriteLiteral(" class=\"attachment_block\"");

WriteLiteral(">\r\n                <label");

WriteLiteral(" class=\"attachment\"");

WriteLiteral(">\r\n                    <input");

WriteLiteral(" type=\"file\"");

WriteLiteral(" style=\"display:none;\"");

// The file input is hidden and accepts several files at once. Because the label wraps it, a click
// anywhere in the label, the attachment image included, activates the input and opens the file
// picker. The change handler in the scripts section then checks and uploads each chosen file.
WriteLiteral(" multiple />\r\n                    <span><img");

WriteAttribute("src", Tuple.Create(" src=\"", 8284), Tuple.Create("\"", 8317)
, Tuple.Create(Tuple.Create("", 8290), Tuple.Create<System.Object, System.Int32>(Href("~/assets/img/attachment.svg")
, 8290), false)
);

WriteLiteral(" class=\"img-fluid\"");

WriteLiteral(" alt=\"\"");

WriteLiteral(" onclick=\'fnInv(this);\'");

WriteLiteral("></span>\r\n                </label>\r\n            </div>\r\n        </div>\r\n        <span");

// Shared error line. addticket writes the empty-description message here and the file change
// handler writes the 25 MB size message. Each hides the line again the next time its own check
// passes.
WriteLiteral(" id=\"spndescerror\"");

WriteLiteral(" style=\"display:none;\"");

WriteLiteral(" class=\"text-danger\"");

WriteLiteral("></span>\r\n        <progress");

// Hidden until an upload starts. Each upload's progress events set its value and max to the bytes
// sent and the total bytes, and the upload's success handler hides it again.
WriteLiteral(" id=\"fileProgress\"");

WriteLiteral(" style=\"display: none\"");

WriteLiteral("></progress>\r\n        <div");

// Holds one removable chip per pending upload. The upload success handlers and fndeletefile
// rebuild its whole content from addfileList each time they run.
WriteLiteral(" id=\"divattachment\"");

WriteLiteral(" style=\"display:inline-block\"");

WriteLiteral("></div>\r\n\r\n\r\n    </div>\r\n    <div");

// Receives the thread HTML that the ViewTicketDetail callback builds, one thread_block per comment
// in the order the response lists them.
WriteLiteral(" class=\"thread_section\"");

WriteLiteral(" id=\"divData\"");

WriteLiteral(">\r\n\r\n    </div>\r\n</div>\r\n</div>\r\n");

            // Footer submit controls. Each carries a btntype attribute that addticket hands to
            // savedata, which sends it as laststatus, while the visible text names the status.
            // Clicking Submit as Pending posts laststatus "3" and Solved posts "4"; both the main
            // button and the first menu entry post "2".
            DefineSection("Footer", () => {
                WriteLiteral("\r\n    <div");

                WriteLiteral(" class=\"d-flex justify-content-end\"");

                WriteLiteral(">\r\n        <div");

                WriteLiteral(" class=\"btn-group dropup\"");

                WriteLiteral(">\r\n            <button");

                WriteLiteral(" type=\"button\"");

                WriteLiteral(" class=\"btn btn-primary\"");

                WriteLiteral(" onclick=\"addticket(this);\"");

                WriteLiteral(" btntype=\"2\"");

                WriteLiteral(">Submit as  <span");

                WriteLiteral(" style=\"font-weight:bold;\"");

                WriteLiteral(">Open</span></button>\r\n            <button");

                WriteLiteral(" type=\"button\"");

                // This half of the split button only opens the menu of other statuses. It has no
                // btntype and no onclick, so pressing it does not submit.
                WriteLiteral(" class=\"btn btn-primary dropdown-toggle\"");

                WriteLiteral(" data-toggle=\"dropdown\"");

                WriteLiteral(" aria-haspopup=\"true\"");

                WriteLiteral(" aria-expanded=\"false\"");

                WriteLiteral(">\r\n                <span");

                WriteLiteral(" class=\"sr-only\"");

                WriteLiteral(">Toggle Dropdown</span>\r\n            </button>\r\n            <ul");

                WriteLiteral(" class=\"dropdown-menu\"");

                WriteLiteral(">\r\n                <li><a");

                WriteLiteral(" href=\"#\"");

                WriteLiteral(" btntype=\"2\"");

                WriteLiteral(" onclick=\"addticket(this);\"");

                WriteLiteral(">Submit as  <span");

                WriteLiteral(" style=\"font-weight:bold;\"");

                WriteLiteral(">Open</span></a></li>\r\n                <li><a");

                WriteLiteral(" href=\"#\"");

                WriteLiteral(" btntype=\"3\"");

                WriteLiteral(" onclick=\"addticket(this);\"");

                WriteLiteral(">Submit as  <span");

                WriteLiteral(" style=\"font-weight:bold;\"");

                WriteLiteral(">Pending</span></a></li>\r\n                <li><a");

                WriteLiteral(" href=\"#\"");

                WriteLiteral(" btntype=\"4\"");

                WriteLiteral(" onclick=\"addticket(this);\"");

                WriteLiteral(">Submit as  <span");

                WriteLiteral(" style=\"font-weight:bold;\"");

                WriteLiteral(">Solved</span></a></li>\r\n            </ul>\r\n        </div>\r\n    </div>\r\n");

            }

            );

WriteLiteral("\r\n\r\n<div");

// divConfirm starts hidden. dvloader is the full-page spinner that addticket shows once validation
// passes, just before the save request.
WriteLiteral(" id=\"divConfirm\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral("></div>\r\n<div");

WriteLiteral(" class=\"dvloader\"");

WriteLiteral(" style=\"display: none\"");

WriteLiteral(">\r\n    <div");

WriteLiteral(" class=\"center\"");

WriteLiteral(">\r\n        <img");

WriteLiteral(" alt=\"\"");

WriteAttribute("src", Tuple.Create(" src=\"", 9897), Tuple.Create("\"", 9922)
, Tuple.Create(Tuple.Create("", 9903), Tuple.Create<System.Object, System.Int32>(Href("~/Images/loader.gif")
, 9903), false)
);

WriteLiteral(" />\r\n    </div>\r\n</div>\r\n<input");

WriteLiteral(" type=\"hidden\"");

// Starts at 0 and is overwritten with ViewBag.ticketid by the ready handler. savedata sends it as
// ticket_id and appends it to the TicketDashboard redirect.
WriteLiteral(" id=\"hdnticketid\"");

WriteLiteral(" value=\"0\"");

WriteLiteral(" />\r\n<input");

WriteLiteral(" type=\"hidden\"");

// Holds the user the reply goes to. The ViewTicketDetail callback seeds it with the tickettoreply
// value from the fourth response list. savedata replaces it with the dropdown's user id whenever a
// choice other than '0' is made, then posts it as assignee.
WriteLiteral(" id=\"hdntickettoreply\"");

WriteLiteral(" value=\"\"");

WriteLiteral(" />\r\n<input");

WriteLiteral(" type=\"hidden\"");

// Carries the signed-in user's id from Session["UserID"]. The thread builder compares each
// comment's user_id to it with loose equality, so a numeric id from the server still matches this
// string value, and a match selects highlight_curr.
WriteLiteral(" id=\"hdncurruser\"");

WriteAttribute("value", Tuple.Create(" value=\"", 10093), Tuple.Create("\"", 10119)
, Tuple.Create(Tuple.Create("", 10101), Tuple.Create<System.Object, System.Int32>(Session["UserID"]
, 10101), false)
);

WriteLiteral(" />\r\n\r\n");

            // Scripts section. Every script below calls $, and this view does not load jQuery
            // itself, so jQuery has to be defined before the layout renders this section.
            DefineSection("scripts", () => {
                WriteLiteral("\r\n    <script");

                WriteAttribute("src", Tuple.Create(" src=\"", 10158), Tuple.Create("\"", 10188)
                , Tuple.Create(Tuple.Create("", 10164), Tuple.Create<System.Object, System.Int32>(Href("~/assets/js/tagsinput.js")
                , 10164), false)
                );

                WriteLiteral("></script>\r\n    <script");

                WriteLiteral(" type=\"text/javascript\"");

                // arrComment keeps the comment list from ViewTicketDetail so savedata can send it
                // back as arrPrevcomments. htmlEncode turns each &, <, >, double quote and single
                // quote into a numeric entity built from its char code, so <b> becomes &#60;b&#62;
                // and shows as text. The ready handler then hides the search box and writes the
                // ticket id into hdnticketid.
                WriteLiteral(">\r\n\r\n        var arrComment = null;\r\n        function htmlEncode(s) { return String(s).replace(/[&<>\"\']/g, function (c) { return \'&#\' + c.charCodeAt(0) + \';\'; }); }\r\n    $(document).ready(function () {\r\n\r\n        $(\"#txtsearch\").hide();\r\n        $(\"#hdnticketid\").val(");

#line 1594 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                        // ViewBag.ticketid is written bare into the script, so it has to render as
                        // a number for this call to set the field.
                        Write(ViewBag.ticketid);

#line default
#line hidden
                WriteLiteral(");\r\n\r\n        var ticketidval = parseInt(");

#line 1596 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                              // parseInt of the same bare value gives the numeric ticketid for the
                              // detail request. An empty ViewBag value would turn this into
                              // parseInt() and give NaN.
                              Write(ViewBag.ticketid);

#line default
#line hidden
                WriteLiteral(");\r\n        var uid = \"");

#line 1597 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
              // The user id is wrapped in double quotes, so it reaches the script as a string and
              // is passed as user_id to ViewTicketDetail.
              Write(ViewBag.user_id);

#line default
#line hidden
                // bindmaster starts the ticketdata request and returns at once, so that request
                // runs alongside the detail request below. Neither callback waits for the other,
                // and the detail callback does not rely on the dropdowns being filled.
                WriteLiteral("\";\r\n\r\n\r\n        bindmaster();\r\n\r\n        $.get(\'");

#line 1602 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
           // GET to ViewTicketDetail with ticketid and user_id as query parameters.
           Write(Url.Action("ViewTicketDetail", "TicketsAdmin", new { area = "Admin" }));

#line default
#line hidden
                // The response is an array of lists: data[0][0] is the ticket header, data[1] the
                // comments, data[2] the stored attachments, and data[3][0] holds tickettoreply.
                // Stored files enter fileList with flag "1" and are tied to comments by matching
                // row_id against reference_id. Each comment becomes a thread_block whose text goes
                // through DOMPurify.sanitize, while names and ids go through htmlEncode. The icon
                // follows the last extension, matched case-sensitively, so report.pdf gets pdf.png
                // while REPORT.PDF gets attachment_thread.png. Names without a dot get no link.
                WriteLiteral("\', { ticketid: ticketidval,user_id :uid },\r\n\r\n            function (data) {\r\n\r\n                arrComment = data[1];\r\n                var row = \"\";\r\n                $(\".ticket_name\").text(data[0][0][\"subject\"]);\r\n                $(\".ticket_info\").html(data[0][0][\"created\"] + \'<span class=\"sep\"></span>\' + htmlEncode(data[0][0][\"generated_by_name\"]) + \'<span class=\"sep\"></span>\' + htmlEncode(data[0][0][\"generated_by\"]));\r\n                $(\".ticket_no\").html(\"Ticket : #\" + data[0][0][\"ticket_id\"]);\r\n                var dbfilelist = data[2];\r\n                if (dbfilelist.length > 0) {\r\n                    for (var i = 0; i < dbfilelist.length; i++) {\r\n                        fileList.push({ \"row_id\": dbfilelist[i][\"reference_id\"], \"File\": \"\", \"filename\": dbfilelist[i][\"file_name\"], \"flag\": \"1\", \"filechanged\": \"0\", \"fileuniqueid\": dbfilelist[i][\"fileuniqueid\"] });\r\n                    }\r\n                }\r\n\r\n                $.each(data[1], function (i, v) {\r\n\r\n                    row += \"<div class=\'thread_block \" + (v.user_id == $(\"#hdncurruser\").val() ? \"highlight_curr\" : \"highlight\") + \"\'>\";\r\n                    row += \"<h3 class=\'thread_heading\'>\" + htmlEncode(v.user_name) + \" (\" + htmlEncode(v.user_id) + \")\" + \"<span class=\'thread_time\'>\" + v.created + \"</span></h3>\";\r\n                    row += \"<p class=\'thread_comment\'>\" + DOMPurify.sanitize(v.comment) + \"</p>\";\r\n\r\n\r\n                    var rowinitid = v.row_id;\r\n                    var singlefilelist = fileList.filter(function (n, i) {\r\n                        return n.row_id == rowinitid;\r\n                    });\r\n                    var filename = \"\";\r\n                    filename += \'<div class=\"attachment_wrapper\" id=\"lightgallery\">\';\r\n                    for (var f = 0; f < singlefilelist.length; f++) {\r\n                        if (singlefilelist[f].filename.indexOf(\'.\') != -1) {\r\n                            var extension = singlefilelist[f].filename.split(\'.\').pop();\r\n                            var fileimg = \"\";\r\n                            switch (extension) {\r\n                                case \"doc\":\r\n                                    fileimg = \"doc.png\"\r\n                                    break;\r\n                                case \"docx\":\r\n                                    fileimg = \"doc.png\"\r\n                                    break;\r\n                                case \"pdf\":\r\n                                    fileimg = \"pdf.png\"\r\n                                    break;\r\n                                case \"txt\":\r\n                                    fileimg = \"txt.png\"\r\n                                    break;\r\n                                case \"ppt\":\r\n                                    fileimg = \"ppt.png\"\r\n                                    break;\r\n                                case \"pptx\":\r\n                                    fileimg = \"ppt.png\"\r\n                                    break;\r\n                                case \"xls\":\r\n                                    fileimg = \"xls.png\"\r\n                                    break;\r\n                                case \"xlsx\":\r\n                                    fileimg = \"xls.png\"\r\n                                    break;\r\n                                case \"zip\":\r\n                                    fileimg = \"zip.png\"\r\n                                    break;\r\n                                case \"rar\":\r\n                                    fileimg = \"zip.png\"\r\n                                    break;\r\n                                case \"png\":\r\n                                    fileimg = \"png.png\"\r\n                                    break;\r\n                                case \"jpg\":\r\n                                    fileimg = \"jpg.png\"\r\n                                    break;\r\n                                case \"gif\":\r\n                                    fileimg = \"gif.png\"\r\n                                    break;\r\n                                case \"csv\":\r\n                                    fileimg = \"csv.png\"\r\n                                    break;\r\n                                default:\r\n                                    fileimg = \"attachment_thread.png\"\r\n                                \r\n                            }\r\n                            //var a = fileimg\r\n                            filename += \'<a href=\"/Uploads/TicketFiles/\' + singlefilelist[f].fileuniqueid + \"$");

// Each link points to /Uploads/TicketFiles/ followed by the unique id, the $@$ separator and the
// file name, and downloads under the original name. The label keeps the full name when the part
// before the first dot has at most 18 characters; longer ones are cut to 18 plus an ellipsis, so
// quarterly_financial_report.pdf shows as quarterly_financia.... A failed detail request alerts
// the response text.
WriteLiteral("@$\" + htmlEncode(singlefilelist[f].filename) + \'\"  download=\"\' + htmlEncode(singlefilelist[f].filename) + \'\"><img src=\"../../assets/img/attachment/\' + fileimg+\'\" alt=\"\' + htmlEncode(singlefilelist[f].filename) + \'\"><span imgname=\"\' + htmlEncode(singlefilelist[f].filename) + \'\" >\' + htmlEncode(singlefilelist[f].filename.split(\".\")[0].length > 18 ? singlefilelist[f].filename.split(\".\")[0].substring(0, 18) + \'...\' : singlefilelist[f].filename) + \'&nbsp;&nbsp;</span></a>\' + \' \';\r\n                        }\r\n                    }\r\n\r\n                    filename += \'</div>\';\r\n                    row += filename;\r\n                    row += \"</div>\";\r\n\r\n                })\r\n\r\n            $(\"#divData\").append(row);\r\n\r\n\r\n\r\n            $(\"#hdntickettoreply\").val(data[3][0][\"tickettoreply\"]);\r\n            //$(\".dvloader\").hide();\r\n            //$(\"#ddlassignee\").val(data[3][0][\"tickettoreply\"]);\r\n\r\n            }).fail(function (xhr, errorType, exception) {\r\n                alert(xhr.responseText);\r\n            });\r\n\r\n            });\r\n\r\n            var fileList = [];\r\n            var addfileList = [];\r\n            var objINIT = [];\r\n\r\n            function fnInv(ctrl) {\r\n                $(ctrl).siblings(\'input[type=file]\').click();\r\n            }\r\n\r\n\r\n            $(\'input[type=file]\').bind(\"change\", function () {\r\n\r\n                var selectedFile = $(this).val().toLowerCase(),\r\n                    regex = new RegExp(\"(.*?)\\.(pdf|txt|doc|docx|ppt|pptx|xls|xlsx|zip|rar|png|jpg|jpeg|gif|csv|xml|wmz|ai|html|htm)$\");\r\n                //regex = new RegExp(\"(.*?)\\.(pdf|jpg)$\");\r\n                // $(this).attr(\"flgUpload\", \"0\");\r\n                if ($(this).val() != \"\") {\r\n                    if (!(regex.test(selectedFile))) {\r\n                        $(this).val(\'\');\r\n                        alert(\"File type/extension not allowed!.Please make a zip/rar then upload it.\");\r\n                    }\r\n                    var maxFileSize = 26214400;\r\n                    var actFileSize = 0\r\n                    for (var fc = 0; fc < $(this).get(0).files.length; fc++) {\r\n\r\n                        // var rowinitid = $(this).closest(\"tr\").attr(\"initid\");\r\n                        actFileSize += $(this).get(0).files[fc].size;\r\n\r\n                    }\r\n\r\n                    if (actFileSize > maxFileSize) {\r\n                        $(\'#spndescerror\').text(\'Maximum file size allowed 25 MB ! \').show();\r\n                        return false;\r\n                    }\r\n                    else {\r\n                        $(\'#spndescerror\').hide();\r\n                    }\r\n                    for (var fc = 0; fc < $(this).get(0).files.length; fc++) {\r\n\r\n                        // var rowinitid = $(this).closest(\"tr\").attr(\"initid\");\r\n                        var imgname = $(this).get(0).files[fc].name;\r\n                        var formdata = new FormData();\r\n                        if (addfileList.length > 0) {\r\n                            var hasfile = false;\r\n                            var hasfileindex;\r\n                            for (var i = 0; i < addfileList.length; i++) {\r\n                                if (addfileList[i][\"filename\"] == imgname) {\r\n                                    hasfile = true;\r\n                                    hasfileindex = i;\r\n                                }\r\n                            }\r\n                            if (hasfile) {\r\n                                addfileList.splice(hasfileindex, 1);\r\n                                addfileList.push({ \"File\": $(this).get(0).files[fc], \"filename\": $(this).get(0).files[fc].name, \"flag\": \"0\", \"filechanged\": \"1\", \"fileuniqueid\": \"\" });\r\n                                formdata.append($(this).get(0).files[fc].name, $(this).get(0).files[fc], $(this).get(0).files[fc].name);\r\n                                  $.ajax({\r\n                            url: \'");

#line 1792 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                             // The change handler lower-cases the path and tests it against the
                             // allowed-extension list. On a miss it clears the input, which
                             // empties its file list, so the loops that follow do nothing. It sums
                             // all picked sizes against 26214400 bytes, 25 × 1024 × 1024, so 20 MB
                             // plus 6 MB shows the size error and uploads nothing. Each accepted
                             // file gets its own FormData and POST. A name already in addfileList
                             // is removed and pushed again with filechanged "1"; this URL serves
                             // that replacement branch.
                             Write(Url.Action("Upload", "TicketsAdmin", new { area = "Admin" }));

#line default
#line hidden
                // contentType false and processData false stop jQuery from serialising the
                // FormData or setting its own header, so the browser sends multipart data with its
                // boundary. On success, each addfileList entry takes the fileuniqueid of the
                // result with the same file name, and then divattachment is rebuilt. The chip
                // label always cuts the part before the first dot to 18 characters and appends an
                // ellipsis, so a.txt shows as a.... The xhr hook feeds upload progress into
                // fileProgress.
                WriteLiteral(@"',//'/Tickets/Upload',
                            type: ""POST"",
                            contentType: false, // Not to set any content header
                            processData: false, // Not to process data
                                      data: formdata,
                                      beforeSend: function () { $("".dvloader"").hide() },
                                      success: function (result) {
                                          $(""#fileProgress"").hide();
                                          for (var i = 0; i < addfileList.length; i++) {
                                              for (var j = 0; j < result.length; j++) {
                                                  if (addfileList[i].filename === result[j].filename) {
                                                      addfileList[i].fileuniqueid = result[j].fileuniqueid;
                                                      break;
                                                  }
                                              }
                                          }
                                          var filename = """";
                                          var singlefilelist = addfileList;
                                          for (var f = 0; f < singlefilelist.length; f++) {

                                              if (singlefilelist[f].filename.indexOf('.') != -1) {
                                                  filename += '<p class=""p_btn""><span imgname=""' + htmlEncode(singlefilelist[f].filename) + '"" >' + htmlEncode(singlefilelist[f].filename.indexOf('.') == -1 ? """" : singlefilelist[f].filename.split(""."")[0].substring(0, 18) + '...') + '&nbsp;&nbsp;</span><i class=""fa fa-close"" title=""Delete File.."" imgname=""' + htmlEncode(singlefilelist[f].filename) + '"" onclick=""fndeletefile(this);""></i></p>' + ' ';
                                              }
                                          }
                                          $(""#divattachment"").html(filename);
                                          if ($(this).val() != """") {
                                              //$(this).attr(""flgUpload"", ""1"");
                                          }
                                      },
                                      xhr: function () {
                                          var fileXhr = $.ajaxSettings.xhr();
                                          if (fileXhr.upload) {
                                              $(""progress"").show();
                                              fileXhr.upload.addEventListener(""progress"", function (e) {
                                                  if (e.lengthComputable) {
                                                      $(""#fileProgress"").attr({
                                                          value: e.loaded,
                                                          max: e.total
                                                      });
                                                  }
                                              }, false);
                                          }
                                          return fileXhr;
                                      },
                            error: function (err) {
                                alert(err.statusText);
                            }
                        });
                            }
                            else {
                                addfileList.push({ ""File"": $(this).get(0).files[fc], ""filename"": $(this).get(0).files[fc].name, ""flag"": ""0"", ""filechanged"": ""0"", ""fileuniqueid"": """" });

                                formdata.append($(this).get(0).files[fc].name, $(this).get(0).files[fc], $(this).get(0).files[fc].name);
                            $.ajax({
                                url: '");

#line 1862 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                                 // Upload URL for a new file name when addfileList already holds
                                 // other files. The new entry is pushed with filechanged "0".
                                 Write(Url.Action("Upload", "TicketsAdmin", new { area = "Admin" }));

#line default
#line hidden
                // Same success, progress and error handling as the replacement branch. Each
                // response only updates entries whose names it returns, so separate uploads of
                // different files each fill in their own fileuniqueid, whatever order they finish
                // in.
                WriteLiteral(@"',//'/Tickets/Upload',
                                type: ""POST"",
                                contentType: false, // Not to set any content header
                                processData: false, // Not to process data
                                data: formdata,
                                beforeSend: function () { $("".dvloader"").hide()},
                                success: function (result) {
                                    $(""#fileProgress"").hide();
                                    for (var i = 0; i < addfileList.length; i++) {
                                        for (var j = 0; j < result.length; j++) {
                                            if (addfileList[i].filename === result[j].filename) {
                                                addfileList[i].fileuniqueid = result[j].fileuniqueid;
                                                break;
                                            }
                                        }
                                    }
                                    var filename = """";
                                    var singlefilelist = addfileList;
                                    for (var f = 0; f < singlefilelist.length; f++) {

                                        if (singlefilelist[f].filename.indexOf('.') != -1) {
                                            filename += '<p class=""p_btn""><span imgname=""' + htmlEncode(singlefilelist[f].filename) + '"" >' + htmlEncode(singlefilelist[f].filename.indexOf('.') == -1 ? """" : singlefilelist[f].filename.split(""."")[0].substring(0, 18) + '...') + '&nbsp;&nbsp;</span><i class=""fa fa-close"" title=""Delete File.."" imgname=""' + htmlEncode(singlefilelist[f].filename) + '"" onclick=""fndeletefile(this);""></i></p>' + ' ';
                                        }
                                    }
                                    $(""#divattachment"").html(filename);
                                    if ($(this).val() != """") {
                                        //$(this).attr(""flgUpload"", ""1"");
                                    }

                                },
                                xhr: function () {
                                    var fileXhr = $.ajaxSettings.xhr();
                                    if (fileXhr.upload) {
                                        $(""progress"").show();
                                        fileXhr.upload.addEventListener(""progress"", function (e) {
                                            if (e.lengthComputable) {
                                                $(""#fileProgress"").attr({
                                                    value: e.loaded,
                                                    max: e.total
                                                });
                                            }
                                        }, false);
                                    }
                                    return fileXhr;
                                },
                                error: function (err) {
                                    alert(err.statusText);
                                }
                            });
                            }
                        }
                        else {
                            addfileList.push({ ""File"": $(this).get(0).files[fc], ""filename"": $(this).get(0).files[fc].name, ""flag"": ""0"", ""filechanged"": ""0"", ""fileuniqueid"": """" });
                             formdata.append($(this).get(0).files[fc].name, $(this).get(0).files[fc], $(this).get(0).files[fc].name);
                            $.ajax({
                                url: '");

#line 1931 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                                 // Upload URL for a file picked while addfileList is still empty.
                                 Write(Url.Action("Upload", "TicketsAdmin", new { area = "Admin" }));

#line default
#line hidden
                // After the upload handlers comes addticket. It checks that the assignee is not
                // '0' and that the editor text is not blank after trimming. Both checks run before
                // it stops, so both messages can show together. When both pass, it shows the
                // loader and unbinds jQuery click handlers from the pressed control. It then
                // collects each addfileList entry with flag "0" into objINIT as a filename and
                // fileuniqueid pair, taking the name from the stored File object.
                WriteLiteral(@"',//'/Tickets/Upload',
                                type: ""POST"",
                                contentType: false, // Not to set any content header
                                processData: false, // Not to process data
                                data: formdata,
                                beforeSend: function () { $("".dvloader"").hide() },
                                success: function (result) {
                                    $(""#fileProgress"").hide();
                                    for (var i = 0; i < addfileList.length; i++) {
                                        for (var j = 0; j < result.length; j++) {
                                            if (addfileList[i].filename === result[j].filename) {
                                                addfileList[i].fileuniqueid = result[j].fileuniqueid;
                                                break;
                                            }
                                        }
                                    }
                                    var filename = """";
                                    var singlefilelist = addfileList;
                                    for (var f = 0; f < singlefilelist.length; f++) {

                                        if (singlefilelist[f].filename.indexOf('.') != -1) {
                                            filename += '<p class=""p_btn""><span imgname=""' + htmlEncode(singlefilelist[f].filename) + '"" >' + htmlEncode(singlefilelist[f].filename.indexOf('.') == -1 ? """" : singlefilelist[f].filename.split(""."")[0].substring(0, 18) + '...') + '&nbsp;&nbsp;</span><i class=""fa fa-close"" title=""Delete File.."" imgname=""' + htmlEncode(singlefilelist[f].filename) + '"" onclick=""fndeletefile(this);""></i></p>' + ' ';
                                        }
                                    }
                                    $(""#divattachment"").html(filename);
                                    if ($(this).val() != """") {
                                        //$(this).attr(""flgUpload"", ""1"");
                                    }

                                },
                                xhr: function () {
                                    var fileXhr = $.ajaxSettings.xhr();
                                    if (fileXhr.upload) {
                                        $(""progress"").show();
                                        fileXhr.upload.addEventListener(""progress"", function (e) {
                                            if (e.lengthComputable) {
                                                $(""#fileProgress"").attr({
                                                    value: e.loaded,
                                                    max: e.total
                                                });
                                            }
                                        }, false);
                                    }
                                    return fileXhr;
                                },
                                error: function (err) {
                                    alert(err.statusText);
                                }
                            });
                        }
                    }


                }
            });




    function addticket(ctrl) {

        var isvalid = true;

        if ($('#ddlassignee').val().trim() == '0') {
            //$('#ddlassignee').next('span').text('Please select assignee').show();
            $('#spnddlassignee').text('Please select assignee').show();
            isvalid = false;
        } else {
            $('#spnddlassignee').hide();
        }



        //var myContent = tinymce.activeEditor.getContent();
        var myContent = CKEDITOR.instances.txtDescription.getData();
        if (myContent.trim() == '') {
            $('#spndescerror').text('Please enter description').show();
            isvalid = false;
        } else {
            $('#spndescerror').hide();
        }

        if (!isvalid) {
            event.preventDefault();
            return false;
        }

        $('.dvloader').show();
        $(ctrl).unbind('click');

                SuccessCount = 0;
                objINIT = [];

                var singlefilelist = addfileList;

                //var formdata = new FormData();
                if (singlefilelist.length > 0) {

                    var hasfile = false;
                    for (var i = 0; i < singlefilelist.length; i++) {




                        if (singlefilelist[i].flag == ""0"") {
                            hasfile = true;
                            //formdata.append(singlefilelist[i].File.name, singlefilelist[i].File, singlefilelist[i].File.name);


                            objINIT.push({ ""filename"": singlefilelist[i].File.name, ""fileuniqueid"": singlefilelist[i].fileuniqueid });


                        }

                    }
                    if (hasfile == true) {

                        ");

// With no pending uploads, objINIT gets one placeholder entry whose filename is "0" and whose
// fileuniqueid is empty, so the request carries that entry rather than an empty list. savedata
// copies the chosen assignee into hdntickettoreply when it is not '0', then reads the editor
// content for the request.
WriteLiteral("\r\n                        savedata(ctrl, objINIT);\r\n                    }\r\n\r\n\r\n                }\r\n                else {\r\n                    objINIT.push({ \"filename\": \"0\", \"fileuniqueid\": \"\"});\r\n                    savedata(ctrl, objINIT);\r\n                }\r\n            }\r\n\r\n    function savedata(ctrl, objfiles) {\r\n\r\n\r\n        //$(\"#ddlassignee\").val()\r\n        if ($(\"#ddlassignee\").val() != \"0\") {\r\n            $(\"#hdntickettoreply\").val($(\"#ddlassignee\").val());\r\n        }\r\n\r\n        //var myContent = tinymce.activeEditor.getContent();\r\n        var myContent = CKEDITOR.instances.txtDescription.getData();//CKEDITOR.instances[\'txtDescription\'].setData()\r\n                $.ajax(\r\n                    {\r\n                        type: \"POST\", //HTTP POST Method\r\n                        url: \'");

#line 2068 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                         // POST target for the reply; the body below is sent as JSON.
                         Write(Url.Action("UpdateTicket", "TicketsAdmin", new { area = "Admin" }));

#line default
#line hidden
                // attached_files and arrPrevcomments are JSON strings placed inside the JSON body,
                // so the server receives them as text to parse again rather than as nested arrays.
                // async false holds the browser until the reply arrives. A response carrying
                // ErrorMessage is alerted and the page stays as it is; any other success sends the
                // browser to the dashboard.
                WriteLiteral(@"',//""/Tickets/UpdateTicket"",
                        data: JSON.stringify({
                            ticket_id: $(""#hdnticketid"").val(),
                            subject: """",
                            comment: myContent, //$(""#txtDescription"").val()
                            //assignee: $(""#ddlassignee option:selected"").text(),
                            assignee: $(""#hdntickettoreply"").val(),
                            laststatus: $(ctrl).attr('btntype'),
                            attached_files: JSON.stringify(objfiles),
                            arrPrevcomments: JSON.stringify(arrComment),
                            ccs: $('#txtccs').val()
                        }),
                        dataType: ""json"",
                        contentType: ""application/json; charset=utf-8"",
                        async: false,
                        success: function (response) {
                            if (response.ErrorMessage) {
                                alert(response.ErrorMessage);
                                return;
                            } else {
                                //alert(""Saved Successfully."");
                                window.location.href = '");

#line 2097 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                                                    // Redirect target. The ticket id is appended as
                                                    // ticketno, so ticket 42 lands on the
                                                    // TicketDashboard action with ?ticketno=42.
                                                    Write(Url.Action("TicketDashboard", "TicketsAdmin", new { area = "Admin" }));

#line default
#line hidden
                // The save error handler alerts the whole XHR object as JSON, and fnfailed shows
                // only a generic alert. fndeletefile drops the addfileList entries whose filename
                // equals the chip's imgname attribute, then rebuilds divattachment from what
                // remains using the same 18-character label rule. It changes only the client-side
                // list and sends no request. bindmaster then posts to ticketdata to fetch the
                // dropdown lists.
                WriteLiteral("?ticketno=\'+$(\"#hdnticketid\").val();\r\n                            }\r\n                        },\r\n                        error: function (error, textstatus) {\r\n                            alert(JSON.stringify(error));\r\n                        }\r\n\r\n                    });\r\n\r\n            }\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n            function fnfailed() {\r\n                alert(\"Due to some technical reasons, we are unable to process your request !\");\r\n                //$(\"#dvloader\").hide();\r\n            }\r\n\r\n\r\n\r\n            function fndeletefile(ctrl) {\r\n                //var rowinitid = $(ctrl).closest(\"tr\").attr(\"initid\");\r\n                var imgname = $(ctrl).attr(\"imgname\");\r\n\r\n                for (var i = 0; i < addfileList.length; i++) {\r\n                    if (addfileList[i][\"filename\"] == imgname) {\r\n\r\n                        addfileList.splice(i, 1);\r\n\r\n                    }\r\n                }\r\n\r\n                var singlefilelist = addfileList;\r\n\r\n                var filename = \"\";\r\n\r\n                for (var f = 0; f < singlefilelist.length; f++) {\r\n                    // filename += \'<p class=\"p_btn\" imgname=\"\' + singlefilelist[f].filename + \'\" onclick=\"fnShowPDF(this);\">\' + singlefilelist[f].filename.split(\".\")[0].substring(0, 18) + \'...\' + \'&nbsp;&nbsp;<i class=\"fa fa-close\" title=\"Delete Invoice..\" imgname=\"\' + singlefilelist[f].filename + \'\" onclick=\"fndeletefile(this);\"></i></p>\' + \' \';\r\n                    if (singlefilelist[f].filename.indexOf(\'.\') != -1) {\r\n                        filename += \'<p class=\"p_btn\"><span imgname=\"\' + htmlEncode(singlefilelist[f].filename) + \'\" >\' + htmlEncode(singlefilelist[f].filename.indexOf(\'.\') == -1 ? \"\" : singlefilelist[f].filename.split(\".\")[0].substring(0, 18) + \'...\') + \'&nbsp;&nbsp;</span><i class=\"fa fa-close\" title=\"Delete Invoice..\" imgname=\"\' + htmlEncode(singlefilelist[f].filename) + \'\" onclick=\"fndeletefile(this);\"></i></p>\' + \' \';\r\n                    }\r\n                }\r\n\r\n                $(\"#divattachment\").html(filename);\r\n\r\n\r\n            }\r\n\r\n\r\n\r\n            function bindmaster() {\r\n\r\n                //alert(\'hello\');\r\n                //var url = Url.Action(actionName, controllerName, new { id = id });\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \'");

#line 2167 "..\..\Areas\Admin\Views\TicketsAdmin\AdminViewTicket.cshtml"
                     // ticketdata URL. The request sends no body, only a JSON content type.
                     Write(Url.Action("ticketdata", "TicketsAdmin", new { area = "Admin" }));

#line default
#line hidden
                // res[0] lists users with a group field. Group names are collected in first-seen
                // order without repeats, each becomes an optgroup, and each user in that group is
                // added as an option of user_id and user_name. Groups A, B, A give optgroups A
                // then B. The select is then handed to select2. Priorities from res[1] and brands
                // from res[2] follow a '-- Select --' entry worth '0', the value addticket treats
                // as no choice. Errors alert the response text.
                WriteLiteral(@"', //""/Tickets/ticketdata"",
                    dataType: ""json"",
                    contentType: ""application/json"",
                    //data: { user_id: uid },
                    success: function (res) {

                        //var group = res[0];
                        $(""#ddlassignee"").empty();
                        $(""#ddlassignee"").append($(""<option></option>"").val('0').html('-- Select --'));
                        var uniqueNames = [];
                        for (i = 0; i < res[0].length; i++) {
                            if (uniqueNames.indexOf(res[0][i].group) === -1) {
                                uniqueNames.push(res[0][i].group);
                            }
                        }

                        $.each(uniqueNames, function (data, value) {

                            var group = $('<optgroup label=""' + value + '"" />');

                            var groupval = res[0].filter(function (n, i) {
                                return n.group == value;
                            });

                            $.each(groupval, function (index) {
                                $('<option />').val(groupval[index].user_id).text(groupval[index].user_name).appendTo(group);
                            });
                            group.appendTo($(""#ddlassignee""));

                            //$(""#ddlassignee"").append($(""<option></option>"").val(value.user_id).html(value.user_name));

                        });
                        //$.each(res[0], function (data, value) {

                        //    $(""#ddlassignee"").append($(""<option></option>"").val(value.user_id).html(value.user_name));
                        //});
                        $(""#ddlassignee"").select2();
                        //var user = res.userlist;

                        $(""#ddlpriority"").empty();
                        $(""#ddlpriority"").append($(""<option></option>"").val('0').html('-- Select --'));
                        $.each(res[1], function (data, value) {

                            $(""#ddlpriority"").append($(""<option></option>"").val(value.priority_id).html(value.priority_name));
                        });


                        //$(""#ddlworkedby"").empty();
                        //$(""#ddlworkedby"").append($(""<option></option>"").val('0').html('-- Select --'));
                        //$.each(res[0], function (data, value) {

                        //    $(""#ddlworkedby"").append($(""<option></option>"").val(value.user_id).html(value.user_name));
                        //});

                        $(""#ddlbrand"").empty();
                        $(""#ddlbrand"").append($(""<option></option>"").val('0').html('-- Select --'));
                        $.each(res[2], function (data, value) {

                            $(""#ddlbrand"").append($(""<option></option>"").val(value.brand_id).html(value.brand_name));
                        });


                        //------buttons
                        var buttons = """";
                        //$('.dropup').html("""");
                        /*
                        $.each(res[3], function (i, v) {
                            if (i == 0) {
                                buttons += ""<a href='#' class='ticket_sbtn sticket' onclick='addticket(this);' style='position:initial' btntype='"" + v.status_id + ""'>Submit as  <span style='font-weight: bold;'>"" + v.status_name + ""</span></a>"";
                                buttons += ""<a href='#' class='ticket_sbtn dropdown-toggle' data-toggle='dropdown' aria-haspopup='true' aria-expanded='false'></a>"";
                            }
                            if (i == 1) {
                                buttons += ""<ul class='dropdown-menu f_dd'>"";
                            }
                            if (i > 0) {
                                buttons += ""<li><a href='#' class='sticket' btntype='"" + v.status_id + ""' onclick='addticket(this);'>Submit as  <span style='font-weight: bold;'>"" + v.status_name + ""</span></a></li>"";
                            }

                        });
                        if (res[3].length > 1) {
                            buttons += ""</ul>"";
                        }

    */
                        $('.dropup').append(buttons);

                        $('.sticket').click(function () {
                            addticket(this);
                        });

                        //------end buttons

                    },
                    failure: function (response) {
                        alert(response.responseText);
                    },
                    error: function (response) {
                        alert(response.responseText);
                    }

                });
            }

    </script>
    <script");

                // select2 loads after the main page script. The main script calls .select2() only
                // from bindmaster's ajax success, which starts from the ready handler, and that
                // handler fires after all of these synchronous scripts have run.
                WriteAttribute("src", Tuple.Create(" src=\"", 41678), Tuple.Create("\"", 41710)
                , Tuple.Create(Tuple.Create("", 41684), Tuple.Create<System.Object, System.Int32>(Href("~/assets/js/select2.min.js")
                , 41684), false)
                );

                WriteLiteral("></script>\r\n    <link");

                WriteLiteral(" rel=\"stylesheet\"");

                // Icon font stylesheet that supplies the fa fa-close delete icon on each
                // attachment chip.
                WriteLiteral(" href=\"https://cdnjs.cloudflare.com/ajax/libs/font-awesome/4.7.0/css/font-awesome." +
"min.css\"");

                // OnError shows a server failure in the dialog_ajaxerror element as a jQuery UI
                // dialog 700 px wide with a Close button. It first tries to parse the response as
                // JSON and shows its Message. If parsing throws, it shows the raw response text
                // instead.
                WriteLiteral(">\r\n\r\n    <script>\r\n\r\n        function OnError(xhr, errorType, exception) {\r\n\r\n            var responseText;\r\n            $(\"#dialog_ajaxerror\").html(\"\");\r\n            try {\r\n                responseText = jQuery.parseJSON(xhr.responseText);\r\n                //$(\"#dialog_ajaxerror\").append(\"<div><b>\" + errorType + \" \" + exception + \"</b></div>\");\r\n                //$(\"#dialog_ajaxerror\").append(\"<div><u>Exception</u>:<br /><br />\" + responseText.ExceptionType + \"</div>\");\r\n                //$(\"#dialog_ajaxerror\").append(\"<div><u>StackTrace</u>:<br /><br />\" + responseText.StackTrace + \"</div>\");\r\n                $(\"#dialog_ajaxerror\").append(\"<div><u>Message</u>:<br /><br />\" + responseText.Message + \"</div>\");\r\n            } catch (e) {\r\n                responseText = xhr.responseText;\r\n                $(\"#dialog_ajaxerror\").html(responseText);\r\n            }\r\n            $(\"#dialog_ajaxerror\").dialog({\r\n                title: \"Error\",\r\n                width: 700,\r\n                buttons: {\r\n                    Close: function () {\r\n                        $(this).dialog(\'close\');\r\n                    }\r\n                }\r\n            });\r\n        }\r\n    </script>\r\n\r\n");

            }

            );
        }
    }
}
#pragma warning restore 1591
