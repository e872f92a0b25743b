/*
 * Enums for a drop-down item's kind and a value's source.
 */
using System;


namespace lanriZo.DataHawk.API.Model
{
    public enum DropDownItemType
    {
        Single,
        Query
    }

    public enum SourceEnum
    {
        UserInput,
        TableView
    }
}
