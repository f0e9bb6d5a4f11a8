<%@ Page Language="C#" Inherits="DragAndDropSortableList.SortableListDemo" %>
<!DOCTYPE html>
<html>
<head>
    <title>Sortable list demo</title>
    <style>#items li { cursor: move; border: 1px solid #ccc; margin: 2px 0; padding: 4px; list-style: none; }</style>
</head>
<body>
    <form id="form1" runat="server" onsubmit="return false">
        <p>
            <select id="lists" onchange="showList()"></select>
            <input id="listDescription" placeholder="List description" />
            <button type="button" onclick="saveList(false)">Rename list</button>
            <button type="button" onclick="saveList(true)">New list</button>
        </p>
        <ul id="items"></ul>
        <p>
            <input id="headline" placeholder="Headline" />
            <input id="description" placeholder="Description" />
            <input id="linkUrl" placeholder="Link" />
            <button type="button" onclick="saveItem()">Save item</button>
        </p>
    </form>
    <script>
        var editedItemId = 0, draggedItemId = 0;

        function byId(id) { return document.getElementById(id); }

        /* calls a page method of AjaxMethods_ListMethods and hands its answer to done */
        function call(method, parameters, done) {
            var request = new XMLHttpRequest();
            request.open("POST", "../AjaxMethods_ListMethods.aspx/" + method);
            request.setRequestHeader("Content-Type", "application/json; charset=utf-8");
            request.onload = function () { if (done) done(JSON.parse(request.responseText).d); };
            request.send(JSON.stringify(parameters));
        }

        function loadLists(selectedListId) {
            call("GetSortableLists", { pageNumber: 1, pageSize: 100 }, function (lists) {
                byId("lists").innerHTML = "";
                lists.forEach(function (list) { byId("lists").add(new Option(list.Description, list.SortableListId)); });
                if (selectedListId) byId("lists").value = selectedListId;
                showList();
            });
        }

        function showList() {
            var listId = +byId("lists").value;
            editedItemId = 0;
            byId("items").innerHTML = "";
            if (!listId) return;
            call("GetSortableList", { sortableListId: listId }, function (list) { byId("listDescription").value = list.Description; });
            call("GetSortableListItems", { sortableListId: listId }, function (items) {
                items.forEach(function (item) {
                    var row = document.createElement("li"), link = document.createElement("a"), edit = document.createElement("button");
                    link.href = item.LinkUrl;
                    link.textContent = item.Headline;
                    edit.type = "button";
                    edit.textContent = "Edit";
                    edit.onclick = function () { editItem(item.SortableListItemId); };
                    row.draggable = true;
                    row.ondragstart = function () { draggedItemId = item.SortableListItemId; };
                    row.ondragover = function (e) { e.preventDefault(); };
                    row.ondrop = function (e) { e.preventDefault(); dropOn(row); };
                    row.append(link, " " + (item.Description || "") + " ", edit);
                    byId("items").appendChild(row);
                });
            });
        }

        /* puts the dragged item in the place of the row it was dropped on and saves its new position */
        function dropOn(row) {
            var newPosition = Array.prototype.indexOf.call(byId("items").children, row) + 1;
            call("SaveListPosition", { sortableListItemId: draggedItemId, newPosition: newPosition }, showList);
        }

        function saveList(isNew) {
            var listId = isNew ? 0 : +byId("lists").value;
            call("SaveSortableList", { sortableListId: listId, listDescription: byId("listDescription").value }, loadLists);
        }

        function editItem(itemId) {
            call("GetSortableListItem", { sortableListItemId: itemId }, function (item) {
                editedItemId = item.SortableListItemId;
                byId("headline").value = item.Headline;
                byId("description").value = item.Description || "";
                byId("linkUrl").value = item.LinkUrl;
            });
        }

        function saveItem() {
            call("SaveSortableListItem", {
                sortableListId: +byId("lists").value, sortableListItemId: editedItemId,
                headline: byId("headline").value, description: byId("description").value, linkUrl: byId("linkUrl").value
            }, function () {
                ["headline", "description", "linkUrl"].forEach(function (id) { byId(id).value = ""; });
                showList();
            });
        }

        loadLists();
    </script>
</body>
</html>
