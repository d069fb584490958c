/*
 * Carries one desktop group row, including its unit name and computer counts, which the group
 * query fills by matching column aliases.
 */
namespace Manage.Model.View
{
    public class DesktopGroupView
    {
        public int Uid { get; set; }
        public string Name { get; set; }
        public string UnitName { get; set; }
        public bool InMaintenanceMode { get; set; }
        public int DesktopNum { get; set; }
        public int RegisterNum { get; set; }
        public int NotRegisterNum { get; set; }
    }
}
