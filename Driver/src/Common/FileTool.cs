using MiniExcelLibs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Common.Utils
{
    public static class FileTool
    {
        /// <summary>
        /// Waits delay ms for a writer to let go of the file, then moves it; nothing happens when
        /// it is missing or already in place.
        /// </summary>
        public static void Move(string from, string to, int delay)
        {
            if (!File.Exists(from) || string.Equals(Path.GetFullPath(from), Path.GetFullPath(to)))
            {
                return;
            }
            Thread.Sleep(delay);
            File.Copy(from, to, true);
            File.Delete(from);
        }

        /// <summary>
        /// Appends a visited address to url.txt in the working folder; an empty one is not kept.
        /// </summary>
        public static void SaveUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                File.AppendAllText(Path.Combine(Environment.CurrentDirectory, "url.txt"), url + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes the grid's column headers and rows to the spreadsheet file, and a copy of it into
        /// the folder.
        /// </summary>
        public static void exportExcelManyHeader(string file, string folder, DataGridView grid)
        {
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => columns.ToDictionary(c => c.HeaderText, c => (object)r.Cells[c.Index].Value?.ToString()))
                .ToList();
            if (rows.Count == 0)
            {
                rows.Add(columns.ToDictionary(c => c.HeaderText, c => (object)null));
            }
            MiniExcel.SaveAs(file, rows, overwriteFile: true);
            Directory.CreateDirectory(folder);
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)), true);
        }
    }
}
