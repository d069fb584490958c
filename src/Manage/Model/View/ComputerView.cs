/*
 * One computer's name and registration flag, as listed for a group.
 */
namespace Manage.Model.View
{
    public class ComputerView
    {
        public string Name { get; set; }
        public bool Registered { get; set; }
    }
}
