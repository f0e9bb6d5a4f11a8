CREATE TABLE IF NOT EXISTS "SortableLists" (
    "SortableListId" serial PRIMARY KEY,
    "Description" text NOT NULL
);
CREATE TABLE IF NOT EXISTS "SortableListItems" (
    "SortableListItemId" serial PRIMARY KEY,
    "SortableListId" int NOT NULL CONSTRAINT "FK_SortableListItems_SortableList" REFERENCES "SortableLists",
    "Headline" text NOT NULL,
    "Description" text,
    "LinkUrl" text NOT NULL,
    "ItemOrder" int NOT NULL
);
