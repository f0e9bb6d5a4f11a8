/*
 * Code-behind for the demo page; its load handler is empty, so the page does no server-side work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DragAndDropSortableList.Data.Model;

namespace DragAndDropSortableList
{
    public partial class SortableListDemo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
