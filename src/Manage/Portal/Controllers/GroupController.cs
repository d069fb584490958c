/*
 * Serves the desktop group pages from PostgreSQL through Dapper, which fills the view models from
 * matching column aliases. Index counts the groups matching a keyword to build pager links, then
 * fetches one page of them. Detail reuses the same aggregate query for a single group, and
 * ComputerList lists one group's computers.
 */
using System.Configuration;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Dapper;
using Manage.Model.View;
using Npgsql;

namespace Manage.Portal.Controllers
{
    public class GroupController : Controller
    {
        /// <summary>
        /// Shared by the count and the page query; the count has no computer join, so it counts
        /// groups.
        /// </summary>
        private const string From = " FROM desktop_group g JOIN unit u ON u.uid = g.unit_uid ";
        /// <summary>
        /// The LEFT JOIN keeps groups without computers; their null row is excluded by count(c.uid)
        /// and by both filters, so all three counts are 0.
        /// </summary>
        private const string GroupSql = "SELECT g.uid, g.name, u.name AS UnitName, g.in_maintenance_mode AS InMaintenanceMode,"
            + " count(c.uid) AS DesktopNum, count(*) FILTER (WHERE c.registered) AS RegisterNum,"
            + " count(*) FILTER (WHERE NOT c.registered) AS NotRegisterNum"
            + From + "LEFT JOIN computer c ON c.group_uid = g.uid ";
        /// <summary>
        /// strpos greater than 0 means the keyword occurs within the group or unit name.
        /// </summary>
        private const string KeywordWhere = "WHERE strpos(g.name, @keyword) > 0 OR strpos(u.name, @keyword) > 0 ";

        private static NpgsqlConnection Db()
        {
            return new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Manage"].ConnectionString);
        }

        public ActionResult Index(string keyword = "", int pageSize = 10, int page = 1)
        {
            if (pageSize < 1) pageSize = 10;
            if (page < 1) page = 1;
            var total = Db().ExecuteScalar<int>("SELECT count(*)" + From + KeywordWhere, new { keyword });
            var pager = new StringBuilder();
            // Gives one link per page: total 25 with pageSize 10 gives pages 1 to 3, since
            // (3-1)*10 = 20 < 25 but 30 is not.
            for (int i = 1; (i - 1) * pageSize < total; i++)
            {
                pager.AppendFormat("<li{0}><a href=\"/Group/?keyword={1}&amp;pageSize={2}&amp;page={3}\">{3}</a></li>",
                    i == page ? " class=\"active\"" : "", HttpUtility.UrlEncode(keyword), pageSize, i);
            }
            pager.AppendFormat("<li><span>每页 <input id=\"txtPage\" type=\"text\" value=\"{0}\" size=\"2\" /> 条</span></li>", pageSize);
            ViewBag.Keyword = keyword;
            ViewBag.PageHtml = pager.ToString();
            // g.uid breaks name ties so pages don't overlap; page 3 of size 10 starts at offset
            // 20.
            return View(Db().Query<DesktopGroupView>(GroupSql + KeywordWhere
                + "GROUP BY g.uid, u.uid ORDER BY u.name, g.name, g.uid LIMIT @pageSize OFFSET @offset",
                new { keyword, pageSize, offset = (page - 1) * pageSize }).ToList());
        }

        public ActionResult ComputerList(int groupId = 0)
        {
            return View(Db().Query<ComputerView>("SELECT name, registered FROM computer WHERE group_uid = @groupId ORDER BY name", new { groupId }).ToList());
        }

        public ActionResult Detail(int id = 0)
        {
            var group = Db().QueryFirstOrDefault<DesktopGroupView>(GroupSql + "WHERE g.uid = @id GROUP BY g.uid, u.uid", new { id });
            if (group == null) return HttpNotFound();
            return PartialView(group);
        }
    }
}
