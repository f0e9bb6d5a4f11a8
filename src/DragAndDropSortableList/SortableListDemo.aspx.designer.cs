namespace DragAndDropSortableList
{
    public partial class SortableListDemo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
