using System.Web;

namespace TwitterBootstrapMVC.ControlInterfaces
{
    /// <summary>
    /// What a group control's Label() returns: the group rendered with its label.
    /// </summary>
    public interface IBootstrapLabel : IHtmlString
    {
    }
}
