using System;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using landanix.Tools;
using System.IO;

namespace BellaZo
{
    /// <summary>
    /// Static utility methods for persisting the layout of a
    /// <see cref="System.Windows.Forms.DataGridView" /> between sessions.
    /// </summary>
    public static class TDataGridViewLayout
    {
        /// <summary>
        /// Saves the column layout and sort state of a grid view to file.
        /// </summary>
        /// <param name="ADataGridView">The grid whose visible columns, display
        /// order and sort state are recorded.</param>
        /// <param name="AFileName">The path where the XML layout will be
        /// written.</param>
        public static void SaveGridLayout(DataGridView ADataGridView, String AFileName)
        {
            XmlDocument vXML = new XmlDocument();
            String vColumns = "";

            try
            {
                foreach (DataGridViewColumn vColumn in ADataGridView.Columns)
                {
                    // Only visible columns are written, so columns hidden at save time keep their
                    // current width and position when the layout is loaded.
                    if (vColumn.Visible)
                        vColumns += String.Format("<Column Name=\"{0}\" Width=\"{1}\" DisplayIndex=\"{2}\" />",
                            vColumn.Name, vColumn.Width, vColumn.DisplayIndex);
                }

                // Parsing the built string before saving means text that does not form valid XML
                // fails here and nothing is written. A grid with no sort stores an empty
                // SortedColumn.
                vXML.LoadXml(String.Format("<GridLayout gridName=\"{0}\" SortedColumn=\"{1}\" SortOrder=\"{2}\"><Columns>{3}</Columns></GridLayout>",
                    ADataGridView.Name, ADataGridView.SortedColumn == null ? "" : ADataGridView.SortedColumn.Name,
                    ADataGridView.SortOrder.ToString(), vColumns));

                vXML.Save(AFileName);
            }
            catch (Exception EError)
            {
                // Save failures are only reported to the user and never reach the caller, unlike
                // load failures, which are thrown.
                MessageBox.Show("Unable to save Grid Layout!\r\n" + EError.Message);
            }
        }

        /// <summary>
        /// Restores a previously saved column layout and sort state onto a grid
        /// view. Does nothing if the layout file does not exist.
        /// </summary>
        /// <param name="ADataGridView">The grid to apply the stored column
        /// widths, display order and sort state to.</param>
        /// <param name="AFileName">The path of the XML layout file previously
        /// written by <see cref="SaveGridLayout" />.</param>
        public static void LoadGridLayout(DataGridView ADataGridView, String AFileName)
        {
            // A missing file is treated as "no saved layout", so the grid keeps its designer
            // layout.
            if (!File.Exists(AFileName))
                return;

            XmlDocument vXML = new XmlDocument();

            try
            {
                vXML.Load(AFileName);
            }
            catch (Exception EError)
            {
                // Only the message of the original error is kept in the new exception.
                throw new Exception("Unable to Load grid Layout:\r\n Grid Name: " + ADataGridView.Name +
                    "\r\nFile Name: " + AFileName + "\r\nError Message: " + EError.Message);
            }

            try
            {
                XmlNodeList vNodes = vXML.SelectNodes("/GridLayout/Columns/*");
                String vColumnName = "";

                if (vNodes != null)
                    foreach (XmlNode vNode in vNodes)
                    {
                        vColumnName = TXMLTools.NodeAttributeAsString(vNode, "Name");

                        if (vColumnName.Length == 0)
                            continue;

                        // Saved columns that no longer exist in the grid are skipped rather than
                        // treated as errors.
                        if (ADataGridView.Columns[vColumnName] == null)
                            continue;

                        ADataGridView.Columns[vColumnName].Width = TXMLTools.NodeAttributeAsInt(vNode, "Width");
                        // Setting DisplayIndex shifts other columns, so the final order depends on
                        // applying entries in file order.
                        ADataGridView.Columns[vColumnName].DisplayIndex = TXMLTools.NodeAttributeAsInt(vNode, "DisplayIndex");
                    }

                string vSortedColumn = TXMLTools.NodeAttributeAsString(vXML, "/GridLayout", "SortedColumn");
                String vSortOrder = TXMLTools.NodeAttributeAsString(vXML, "/GridLayout", "SortOrder");

                // Any SortOrder other than exactly "Ascending", including "None", sorts
                // descending.
                if (ADataGridView.Columns[vSortedColumn] != null && vSortedColumn.Length > 0)
                    ADataGridView.Sort(ADataGridView.Columns[vSortedColumn],
                        vSortOrder.CompareTo("Ascending") == 0 ? ListSortDirection.Ascending : ListSortDirection.Descending);
            }
            catch (Exception EError)
            {
                throw new Exception("Unable to apply grid Layout:\r\n Grid Name: " + ADataGridView.Name +
                    "\r\nFile Name: " + AFileName + "\r\nError Message: " + EError.Message);
            }
        }

    }
}
