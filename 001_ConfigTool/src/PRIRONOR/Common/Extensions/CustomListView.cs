using System.Windows.Forms;

namespace PRIRONOR.Common.Extensions
{
    /// <summary>
    /// The list view the settings panels use for their lists.
    /// </summary>
    public class CustomListView : ListView
    {
    }
}
