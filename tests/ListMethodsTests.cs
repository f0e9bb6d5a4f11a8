/*
 * Drives the site's list page methods the way the browser does, by POSTing JSON bodies over one
 * shared HttpClient and reading each answer's "d" property. Each test creates its own list through
 * NewList, so tests depend on no data left by others and can run in any order. Items, Order and
 * IdOf all re-read the list from the server, so every assertion sees the stored state rather than
 * a local copy.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Xunit;

/// <summary>
/// Calls the page methods of AjaxMethods_ListMethods over HTTP, as the browser does, on the site
/// at SITE_URL (default: the site that scripts/start.sh starts on this machine).
/// </summary>
public class ListMethodsTests
{
    /// <summary>
    /// BaseAddress ends with a slash, so relative paths such as "AjaxMethods_ListMethods.aspx/..."
    /// are appended to it instead of replacing its last path segment.
    /// </summary>
    static readonly HttpClient Client = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/") };

    /// <summary>
    /// The anonymous object's property names become the page method's parameter names. The call
    /// blocks on .Result, and a failing status fails the test with the response body as its
    /// message. ASP.NET page methods wrap their return value in a "d" property.
    /// </summary>
    static JsonElement Call(string method, object parameters)
    {
        var content = new StringContent(JsonSerializer.Serialize(parameters), Encoding.UTF8, "application/json");
        var response = Client.PostAsync("AjaxMethods_ListMethods.aspx/" + method, content).Result;
        string body = response.Content.ReadAsStringAsync().Result;
        Assert.True(response.IsSuccessStatusCode, body);
        return JsonDocument.Parse(body).RootElement.GetProperty("d");
    }

    static int NewList(params string[] headlines)
    {
        // An id of 0 asks SaveSortableList to create a new list, and the new id comes back as the
        // result.
        int listId = Call("SaveSortableList", new { sortableListId = 0, listDescription = "list" }).GetInt32();
        foreach (string headline in headlines)
            Call("SaveSortableListItem", new { sortableListId = listId, sortableListItemId = 0, headline, description = "about " + headline, linkUrl = "http://example.com/" + headline });
        return listId;
    }

    static JsonElement[] Items(int listId) => Call("GetSortableListItems", new { sortableListId = listId }).EnumerateArray().ToArray();

    /// <summary>
    /// Items a at order 1 and b at order 2 give "a1,b2". The string follows the array order the
    /// server returns, so the tests also check that items come back in ItemOrder order.
    /// </summary>
    static string Order(int listId) => string.Join(",", Items(listId).Select(i => i.GetProperty("Headline").GetString() + i.GetProperty("ItemOrder").GetInt32()));

    /// <summary>
    /// Single throws when the headline is missing or repeated, so headlines must be unique within a
    /// test's list.
    /// </summary>
    static int IdOf(int listId, string headline) => Items(listId).Single(i => i.GetProperty("Headline").GetString() == headline).GetProperty("SortableListItemId").GetInt32();

    [Fact]
    public void GetSortableListsReturnsANewList()
    {
        int listId = NewList();
        var lists = Call("GetSortableLists", new { pageNumber = 1, pageSize = 10 }).EnumerateArray();
        Assert.Contains(lists, l => l.GetProperty("SortableListId").GetInt32() == listId);
    }

    [Fact]
    public void SaveSortableListCreatesThenRenames()
    {
        int listId = NewList();
        Assert.Equal("list", Call("GetSortableList", new { sortableListId = listId }).GetProperty("Description").GetString());
        Assert.Equal(listId, Call("SaveSortableList", new { sortableListId = listId, listDescription = "renamed" }).GetInt32());
        Assert.Equal("renamed", Call("GetSortableList", new { sortableListId = listId }).GetProperty("Description").GetString());
    }

    [Fact]
    public void NewItemsGoToTheEndStartingAtOne()
    {
        int listId = NewList("a");
        Assert.Equal("a1", Order(listId));
        // Passing a null description checks that an item without one can still be added at the
        // end.
        Call("SaveSortableListItem", new { sortableListId = listId, sortableListItemId = 0, headline = "b", description = (string)null, linkUrl = "http://example.com/b" });
        Assert.Equal("a1,b2", Order(listId));
    }

    [Fact]
    public void GetSortableListItemReturnsTheItem()
    {
        int listId = NewList("a", "b");
        var item = Call("GetSortableListItem", new { sortableListItemId = IdOf(listId, "b") });
        Assert.Equal("about b", item.GetProperty("Description").GetString());
        Assert.Equal("http://example.com/b", item.GetProperty("LinkUrl").GetString());
        Assert.Equal(listId, item.GetProperty("SortableListId").GetInt32());
    }

    [Fact]
    public void SaveSortableListItemEditsInPlace()
    {
        int listId = NewList("a", "b", "c");
        Call("SaveSortableListItem", new { sortableListId = listId, sortableListItemId = IdOf(listId, "b"), headline = "B", description = "new", linkUrl = "http://example.com/B" });
        Assert.Equal("a1,B2,c3", Order(listId));
        Assert.Equal("new", Items(listId)[1].GetProperty("Description").GetString());
    }

    /// <summary>
    /// Moving a from 1 to 3 shifts b and c up to 1 and 2 and leaves d at 4. Moving d to 1 shifts a,
    /// b and c down by one each.
    /// </summary>
    [Theory]
    [InlineData("a", 3, "b1,c2,a3,d4")]
    [InlineData("d", 1, "d1,a2,b3,c4")]
    public void SaveListPositionMovesAnItemAndShiftsTheOthers(string headline, int newPosition, string order)
    {
        int listId = NewList("a", "b", "c", "d");
        Call("SaveListPosition", new { sortableListItemId = IdOf(listId, headline), newPosition });
        Assert.Equal(order, Order(listId));
    }

    [Fact]
    public void MissingIdsAnswerNullOrEmpty()
    {
        // The value -1 is used as an id that no row has. Single objects answer JSON null, while
        // the item list answers an empty array.
        Assert.Equal(JsonValueKind.Null, Call("GetSortableList", new { sortableListId = -1 }).ValueKind);
        Assert.Equal(JsonValueKind.Null, Call("GetSortableListItem", new { sortableListItemId = -1 }).ValueKind);
        Assert.Empty(Items(-1));
    }

    [Fact]
    public void DemoPageServesForm1AndItsScript()
    {
        // A plain GET checks that the page holds form1 and a script that refers to
        // SaveListPosition.
        string page = Client.GetStringAsync("DragAndDropSortableList/SortableListDemo.aspx").Result;
        Assert.Contains("id=\"form1\"", page);
        Assert.Contains("SaveListPosition", page);
    }
}
