// Stand-in for Utage's StringGrid and StringGridRow: a sheet of scenario or setting text, one row a
// command, its cells read by column name and parsed to the type asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Utage
{
    public class StringGrid
    {
        public StringGrid(string name, string[] header)
        {
            Name = name;
            for (var i = 0; i < header.Length; i++)
            {
                ColumnIndexTbl[header[i]] = i;
            }
        }

        public string Name { get; private set; }

        public readonly Dictionary<string, int> ColumnIndexTbl = new Dictionary<string, int>();

        public readonly List<StringGridRow> Rows = new List<StringGridRow>();

        public StringGridRow AddRow(params string[] strings)
        {
            var row = new StringGridRow(this, Rows.Count, strings);
            Rows.Add(row);
            return row;
        }
    }

    public class StringGridRow
    {
        public StringGridRow(StringGrid grid, int rowIndex, string[] strings)
        {
            Grid = grid;
            RowIndex = rowIndex;
            Strings = strings;
        }

        public StringGrid Grid { get; private set; }

        public int RowIndex { get; private set; }

        public string[] Strings { get; private set; }

        /// <summary>The cell of the named column; empty when the sheet has no such column or the row is short.</summary>
        public string Cell(string columnName)
        {
            return Grid.ColumnIndexTbl.TryGetValue(columnName, out var index) && index < Strings.Length ? Strings[index] ?? string.Empty : string.Empty;
        }

        public bool IsEmptyCell(string columnName)
        {
            return string.IsNullOrEmpty(Cell(columnName));
        }

        public T ParseCell<T>(string columnName)
        {
            if (IsEmptyCell(columnName))
            {
                throw new FormatException(ToErrorString(columnName + " is empty"));
            }
            return Parse<T>(Cell(columnName), columnName);
        }

        public T ParseCellOptional<T>(string columnName, T defaultVal)
        {
            return IsEmptyCell(columnName) ? defaultVal : Parse<T>(Cell(columnName), columnName);
        }

        public string ToErrorString(string msg)
        {
            return msg + "  " + (Grid.Name ?? string.Empty) + ":" + (RowIndex + 1);
        }

        private T Parse<T>(string text, string columnName)
        {
            try
            {
                return (T)ParseValue(typeof(T), text.Trim());
            }
            catch (Exception e) when (!(e is FormatException))
            {
                throw new FormatException(ToErrorString(columnName + " '" + text + "' is not a " + typeof(T).Name), e);
            }
        }

        private static object ParseValue(Type type, string text)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            if (type == typeof(Color))
            {
                if (ColorUtility.TryParseHtmlString(text, out var color))
                {
                    return color;
                }
                throw new FormatException(text + " is not a colour");
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
