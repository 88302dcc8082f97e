using System;
using System.Collections.Generic;
using System.Text;

namespace SYMETRO.Entities
{
    /// <summary>
    /// One column of a fixed-width text log.
    /// </summary>
    public class Column
    {
        public enum AlignmentTypeEnum
        {
            Left,
            Right,
            Center
        }

        public enum ColumnDataTypeEnum
        {
            Character,
            Text,
            AlphaNumeric
        }

        public Column()
        {
            ColumnName2 = "";
            ColValue = "";
        }

        public string ColumnName2 { get; set; }
        public int MaxLength { get; set; }
        public int Length { get; set; }
        public AlignmentTypeEnum Alignment { get; set; }
        public ColumnDataTypeEnum DataType { get; set; }
        public bool WrapText { get; set; }
        public string ColValue { get; set; }

        /// <summary>
        /// With WrapText the whole value split into lines of Length characters; without it the
        /// value cut to MaxLength and its first line alone.
        /// </summary>
        internal List<string> Lines(string value)
        {
            value = (value ?? "").Trim();
            if (!WrapText && MaxLength > 0 && value.Length > MaxLength)
            {
                value = value.Substring(0, MaxLength);
            }
            List<string> lines = new List<string>();
            int width = Math.Max(Length, 1);
            for (int start = 0; start == 0 || start < value.Length; start += width)
            {
                lines.Add(align(value.Substring(start, Math.Min(width, value.Length - start))));
                if (!WrapText)
                {
                    break;
                }
            }
            return lines;
        }

        private string align(string text)
        {
            int space = Length - text.Length;
            if (space <= 0)
            {
                return text;
            }
            switch (Alignment)
            {
                case AlignmentTypeEnum.Right:
                    return text.PadLeft(Length);
                case AlignmentTypeEnum.Center:
                    return text.PadLeft(text.Length + space / 2).PadRight(Length);
                default:
                    return text.PadRight(Length);
            }
        }
    }

    /// <summary>
    /// A fixed-width text log: a header, a line of column names and one line (or more, where
    /// a column wraps) per row, the columns apart by the delimiter.
    /// </summary>
    public class CTFFileFormat
    {
        private Column[] columns = new Column[0];

        public CTFFileFormat()
        {
            Header = "";
            Footer = "";
            DeLimiter = " ";
        }

        public string Header { get; set; }
        public string Footer { get; set; }
        public string DeLimiter { get; set; }

        /// <summary>
        /// How many of the created columns are in use; the caller counts them up as it defines
        /// them.
        /// </summary>
        public int NoOfColumns { get; set; }

        public Column this[int index]
        {
            get { return columns[index]; }
        }

        /// <summary>
        /// Creates the columns; false when the count is not positive.
        /// </summary>
        public bool CreateColumns(int count)
        {
            if (count <= 0)
            {
                return false;
            }
            columns = new Column[count];
            for (int i = 0; i < count; i++)
            {
                columns[i] = new Column();
            }
            NoOfColumns = 0;
            return true;
        }

        public string GetColumnHeaderString()
        {
            string[] names = new string[NoOfColumns];
            string[] rules = new string[NoOfColumns];
            for (int i = 0; i < NoOfColumns; i++)
            {
                string name = columns[i].ColumnName2;
                names[i] = name.Length > columns[i].Length ? name.Substring(0, columns[i].Length) : name.PadRight(columns[i].Length);
                rules[i] = new string('-', columns[i].Length);
            }
            return string.Join(DeLimiter, names).TrimEnd() + Environment.NewLine + string.Join(DeLimiter, rules);
        }

        public string GetColumnString()
        {
            List<string>[] cells = new List<string>[NoOfColumns];
            int height = 1;
            for (int i = 0; i < NoOfColumns; i++)
            {
                cells[i] = columns[i].Lines(columns[i].ColValue);
                height = Math.Max(height, cells[i].Count);
            }
            StringBuilder text = new StringBuilder();
            for (int line = 0; line < height; line++)
            {
                string[] parts = new string[NoOfColumns];
                for (int i = 0; i < NoOfColumns; i++)
                {
                    parts[i] = line < cells[i].Count ? cells[i][line] : new string(' ', columns[i].Length);
                }
                if (line > 0)
                {
                    text.Append(Environment.NewLine);
                }
                text.Append(string.Join(DeLimiter, parts).TrimEnd());
            }
            return text.ToString();
        }
    }
}
