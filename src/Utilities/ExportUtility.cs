/*
 * Writes the rows of a DataGridView to a CSV file, quoting each field with ConfigParameters'
 * qualifier and separating fields with its separator. The whole text is built in memory by string
 * concatenation, a header line first and then one line per row, and written to disk in one step.
 * Any exception is shown in a message box and not passed on to the caller.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TorsaRel.Utilities
{
    public static class ExportUtility
    {
        private static readonly ILog logger = LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public static void exportToCsv(DataGridView dataGridView, string fileName)
        {
            try
            {
                string header = "";
                foreach (DataGridViewColumn dataGridViewColumn in dataGridView.Columns)
                    header = header + ConfigParameters.ExportQualifierString + dataGridViewColumn.HeaderText + ConfigParameters.ExportQualifierString + ConfigParameters.ExportSeparatorString;
                // Substring drops the trailing separator. With no columns the header is empty,
                // Substring(0, -1) throws, and the export ends in the message box.
                string csv = header.Substring(0, header.Length - 1) + Environment.NewLine;
                foreach (DataGridViewRow dataGridViewRow in dataGridView.Rows)
                {
                    foreach (DataGridViewCell dataGridViewCell in dataGridViewRow.Cells)
                    {
                        // Empty cells are exported as "", leaving the grid's own values as they are.
                        object value = dataGridViewCell.Value;
                        if (value == null)
                            value = "";
                        // The qualifier inside a value is doubled, so the field reads back whole.
                        csv = csv + ConfigParameters.ExportQualifierString + value.ToString().Replace(ConfigParameters.ExportQualifierString, ConfigParameters.ExportQualifierString + ConfigParameters.ExportQualifierString) + ConfigParameters.ExportQualifierString + ConfigParameters.ExportSeparatorString;
                    }
                    csv = csv.Substring(0, csv.Length - 1) + Environment.NewLine;
                }
                // Path.ChangeExtension forces the extension, so report.txt becomes report.csv.
                // FileMode.Create overwrites an existing file, and Encoding.Unicode writes UTF-16
                // with a byte-order mark.
                using (StreamWriter streamWriter = new StreamWriter(new FileStream(Path.ChangeExtension(fileName, ".csv"), FileMode.Create), Encoding.Unicode))
                    streamWriter.Write(csv);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Problem z exportem potwierdzenia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

    }
}
