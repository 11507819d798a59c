/*
 * Shows one of four tables (categories, pages, persons or explain paths) in a read-only grid,
 * picked by the ViewType given to the constructor. Callers fill rows through the Add methods, and
 * FormGrid_Load later binds a DataView of the table the view type selects, so rows must go to that
 * table. First-column cells open Wikipedia pages when clicked. The context menu copies or saves
 * rows as tab-separated text, or sends them back to the main form to be explained. The bottom
 * panel runs a regex over each row's cells joined by a delimiter, searching forward, backward or
 * for all matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HierarchyGUI
{
	public partial class FormGrid : Form
	{
		/// <summary>
		/// The value picks the bound table and column layout, the link prefix used on click, and
		/// whether the Explain menu item is shown.
		/// </summary>
		public enum ViewType
		{ Filter, Children, Parents, Persons, Pages, ExplainCategories, ExplainPages };

		ViewType viewType = ViewType.Pages;
		/// <summary>
		/// Passed unchanged as the first argument of the main form's Explain calls.
		/// </summary>
		string CategoryString;
		// The first-column link fonts are made once and shared by every cell the mouse passes.
		readonly Font linkFont = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
		readonly Font plainFont = new Font(SystemFonts.DefaultFont, FontStyle.Regular);

		public FormGrid(ViewType vt, string categoryString = "")
		{
			InitializeComponent();
			viewType = vt;
			CategoryString = categoryString;
		}

		/// <summary>
		/// An empty string becomes SqlInt32.Null, so the cell shows blank. Any other text goes to
		/// frmHierarchy.SafeInt with int.MinValue as its second argument.
		/// </summary>
		public static SqlInt32 ToSqlInt(string s)
		{
			return (s == "" ? SqlInt32.Null : frmHierarchy.SafeInt(s, int.MinValue));
		}

		public void AddCategory(string category, int level)
		{
			// The values follow the designer's column order: Category, then Level.
			dataSet.Tables[dtCategories.TableName].Rows.Add(new object[] { category, level });
		}

		public void AddPath(string category, string path)
		{
			dataSet.Tables[dtExplain.TableName].Rows.Add(new object[] { category, path });
		}

		public void AddPage(string name, string count, string parents)
		{
			// The values follow the column order Name, Count, Parents, and only the count is
			// converted.
			dataSet.Tables[dtPages.TableName].Rows.Add(new object[] { name, ToSqlInt(count), parents });
		}

		public void AddPerson(string name,
			string born,
			string died,
			string age,
			string count,
			string parents)
		{
			// Born, Died, Age and Count each go through ToSqlInt, so empty fields become SqlInt32
			// nulls.
			dataSet.Tables[dtPersons.TableName].Rows.Add(new object[] { name, ToSqlInt(born), ToSqlInt(died), ToSqlInt(age), ToSqlInt(count), parents });
		}

		/// <summary>
		/// Binding happens here rather than in the constructor, so Add calls made between
		/// construction and showing are included. Column indices below depend on the designer's
		/// column order.
		/// </summary>
		private void FormGrid_Load(object sender, EventArgs e)
		{
			dataGrid.Dock = DockStyle.Fill;
			dataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGrid.RowHeadersVisible = false;

			// Different widths for columns
			if (viewType == ViewType.Persons)
			{
				DataView dV = new DataView(dataSet.Tables[dtPersons.TableName]);
				dataGrid.DataSource = dV;
				dataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
				// Columns 1 to 4 are Born, Died, Age and Count, all fixed at 60 pixels, and
				// Parents fills the rest.
				for (int i = 1; i <= 4; i++)
					dataGrid.Columns[i].Width = 60;
				dataGrid.Columns[5].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}

			if (viewType == ViewType.Pages)
			{
				DataView dV = new DataView(dataSet.Tables[dtPages.TableName]);
				dataGrid.DataSource = dV;
				dataGrid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
				dataGrid.Columns[1].Width = 60;
				dataGrid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}

			if (viewType == ViewType.Filter ||
				viewType == ViewType.Children ||
				viewType == ViewType.Parents ||
				viewType == ViewType.ExplainCategories ||
				viewType == ViewType.ExplainPages)
			{
				// Filter, Children, Parents
				DataView dV = new DataView(viewType == ViewType.ExplainCategories || viewType == ViewType.ExplainPages ? dataSet.Tables[dtExplain.TableName] : dataSet.Tables[dtCategories.TableName]);
				dataGrid.DataSource = dV;
				// Explain views fill Path (column 1) and give Title 150 pixels, while category
				// views fill Category and give Level 60.
				dataGrid.Columns[viewType == ViewType.ExplainCategories || viewType == ViewType.ExplainPages ? 1 : 0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				dataGrid.Columns[viewType == ViewType.ExplainCategories || viewType == ViewType.ExplainPages ? 0 : 1].Width = (viewType == ViewType.ExplainCategories || viewType == ViewType.ExplainPages ? 150 : 60);
			}
		}

		/// <summary>
		/// Writes every grid row in its current display order, tab-separated with CRLF line ends,
		/// to a UTF-8 file. Any write error is shown in a message box.
		/// </summary>
		private void SaveToFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			// Index 2 preselects "All files" in the filter list.
			sfd.FilterIndex = 2;
			sfd.RestoreDirectory = true;

			if (sfd.ShowDialog() == DialogResult.OK)
			{
				try
				{
					using (StreamWriter writer = new StreamWriter(sfd.FileName, false, Encoding.UTF8))
					{
						foreach (DataGridViewRow row in dataGrid.Rows)
						{
							int iCell = 0;
							foreach (DataGridViewCell cell in row.Cells)
							{
								string s = (iCell == 0 ? "" : "\t");
								// Missing values and SqlInt32 nulls both become empty fields. For
								// example, a row Foo, null, Bar is written as "Foo\t\tBar".
								bool isNull = (!(cell != null && cell.Value != null) || (cell.Value is SqlInt32 && ((SqlInt32)cell.Value).IsNull));
								writer.Write(s + (isNull ? "" : cell.Value.ToString()));
								iCell++;
							}
							writer.Write("\r\n");
						}
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					Console.Beep();
				}
			}
		}

		/// <summary>
		/// Only column 0 acts as a link. Header clicks arrive with a negative index and are
		/// dropped.
		/// </summary>
		private void CellContentClick(DataGridViewCellEventArgs e)
		{
			// Ignore clicks that are not on hyperlink cell
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
				return;

			var row = dataGrid.Rows[e.RowIndex];

			if (e.ColumnIndex == 0)
			{
				// Pages, Persons and ExplainPages link to article pages, and every other view
				// links to category pages.
				string hRef = "https://en.wikipedia.org/wiki/" + (viewType == ViewType.Pages || viewType == ViewType.Persons || viewType == ViewType.ExplainPages ? "" : "Category:");
				string name = row.Cells[0].Value.ToString();
				// Cut off skip annotations: (2,204 members, 32 subcategories)
				if (!(viewType == ViewType.Pages || viewType == ViewType.Persons))
				{
					// Text from the last "(" onward is cut, so "Physics (2,204 members)" becomes
					// "Physics " with its trailing space kept.
					int idx = name.LastIndexOf("(");
					if (idx >= 0)
					{
						name = name.Substring(0, idx);
					}
				}
				hRef += name;

				// Start internet browser with link
				ProcessStartInfo sInfo = new ProcessStartInfo(hRef);
				Process.Start(sInfo);
			}
		}

		private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			CellContentClick(e);
		}

		/// <summary>
		/// SelectedRows does not follow grid order, so the rows are sorted by Index to run top to
		/// bottom.
		/// </summary>
		private List<DataGridViewRow> SelectedRowsInCorrectOrder(DataGridView dataGrid)
		{
			return dataGrid.SelectedRows.Cast<DataGridViewRow>()
					.Where(row => !row.IsNewRow)
					.OrderBy(row => row.Index)
					.ToList();
		}

		/// <summary>
		/// Explain selected rows in the main form
		/// </summary>
		private void explainToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Above 1000 selected rows the user must confirm, and zero rows only shows a message.
			int count = dataGrid.Rows.GetRowCount(DataGridViewElementStates.Selected);

			if (count > 1000)
			{
				if (MessageBox.Show("Are you sure to explain " + count.ToString() + " rows?",
					"", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;
			}

			if (count > 0)
			{
				List<string> cats = new List<string>();

				// Children and Parents views send only the first cell. The final flag is true for
				// Children and false for Parents.
				if (viewType == ViewType.Children || viewType == ViewType.Parents)
				{
					foreach (DataGridViewRow row in SelectedRowsInCorrectOrder(dataGrid))
					{
						string item = row.Cells[0].Value.ToString();
						cats.Add(item);
					}

					// Call main form
					var frm = (frmHierarchy)Application.OpenForms[0];
					frm.ExplainCategories(CategoryString, cats, viewType != ViewType.Parents);
				}
				else
				{
					// Other views send the whole row, with its cells joined by tabs.
					foreach (DataGridViewRow row in SelectedRowsInCorrectOrder(dataGrid))
					{
						string item = row.Cells[0].Value.ToString();
						for (int i = 1; i < row.Cells.Count; i++)
						{
							item += "\t" + row.Cells[i].Value.ToString();
						}
						cats.Add(item);
					}

					// Call main form
					var frm = (frmHierarchy)Application.OpenForms[0];
					frm.ExplainPages(CategoryString, cats, true);
				}
			}
			else
				MessageBox.Show("No rows selected");
		}

		/// <summary>
		/// A row index of 0 or above skips the header. Only first-column cells get link styling,
		/// and they use the shared fonts.
		/// </summary>
		private void dataGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex == 0)
			{
				dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.DarkBlue;
				dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.Font = linkFont;
			}
		}

		private void dataGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex == 0)
			{
				dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.Font = plainFont;
				dataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Black;
			}
		}

		/// <summary>
		/// RowString returns a row with delimiter for finding columns with reg expr
		/// </summary>
		/// <returns>"col1♣col2♣col3♣"</returns>
		private string RowString(DataGridViewRow r)
		{
			// The ♣ delimiter lets a pattern anchor on column edges. A row Foo, 12 gives
			// "Foo♣12♣", so "^Foo♣" matches only rows whose first cell is exactly Foo.
			string res = "";

			foreach (DataGridViewCell col in r.Cells)
			{
				res += col.Value.ToString() + '♣';
			}
			return res;
		}

		private void bnNext_Click(object sender, EventArgs e)
		{
			lblMatches.Text = "";
			Regex reg;
			try
			{
				// Matching is case-insensitive unless the Case box is checked.
				reg = new Regex(tbSearch.Text, chCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
			}
			catch (ArgumentException ex)
			{
				// A malformed pattern is reported beside the buttons instead of being searched.
				lblMatches.Text = ex.Message;
				return;
			}
			// The scan starts after a single selected row. With no selection, or more than one
			// selected row, it starts at row 0.
			int n = (dataGrid.SelectedRows != null && dataGrid.SelectedRows.Count == 1 ? dataGrid.SelectedRows[0].Index : -1);

			for (int i = n + 1; i < dataGrid.Rows.Count; i++)
			{
				// Pumps messages so the window keeps responding during a long scan.
				Application.DoEvents();
				string row = RowString(dataGrid.Rows[i]);

				var matches = reg.Match(row);
				if (matches.Success)
				{
					dataGrid.ClearSelection();
					dataGrid.Rows[i].Selected = true;

					// Scroll to match
					if (!(dataGrid.Rows[i].Displayed))
					{
						// Places the match second from the top. Math.Max keeps row 0 valid when
						// the match is the first row.
						dataGrid.FirstDisplayedScrollingRowIndex = Math.Max(0, i - 1);
					}
					dataGrid.Focus();
					// Exit the search if find any
					return;

				}
			}

			// Nothing found
			lblMatches.Text = "No more matches";
		}

		private void bnPrev_Click(object sender, EventArgs e)
		{
			lblMatches.Text = "";
			Regex reg;
			try
			{
				reg = new Regex(tbSearch.Text, chCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
			}
			catch (ArgumentException ex)
			{
				// A malformed pattern is reported beside the buttons instead of being searched.
				lblMatches.Text = ex.Message;
				return;
			}
			// The search starts just above the single selected row and walks toward row 0. With no
			// selection, or more than one selected row, it starts at the last row.
			int n = (dataGrid.SelectedRows != null && dataGrid.SelectedRows.Count == 1 ? dataGrid.SelectedRows[0].Index : dataGrid.Rows.Count);

			// Each row found is selected and scrolled into view in the same way as the forward
			// search.
			for (int i = n - 1; i >= 0; i--)
			{
				Application.DoEvents();
				string row = RowString(dataGrid.Rows[i]);

				var matches = reg.Match(row);
				if (matches.Success)
				{
					dataGrid.ClearSelection();
					dataGrid.Rows[i].Selected = true;
					// Scroll to match
					if (!(dataGrid.Rows[i].Displayed))
					{
						dataGrid.FirstDisplayedScrollingRowIndex = Math.Max(0, i - 1);
					}
					dataGrid.Focus();
					// Exit the search if find any
					return;

				}
			}

			// Nothing found
			lblMatches.Text = "No more matches";
		}

		private void bnAll_Click(object sender, EventArgs e)
		{
			lblMatches.Text = "";
			// The selection is cleared first, so only this search's matches stay selected.
			dataGrid.ClearSelection();
			Regex reg;
			try
			{
				reg = new Regex(tbSearch.Text, chCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
			}
			catch (ArgumentException ex)
			{
				// A malformed pattern is reported beside the buttons instead of being searched.
				lblMatches.Text = ex.Message;
				return;
			}
			int count = 0;

			for (int i = 0; i < dataGrid.Rows.Count; i++)
			{
				Application.DoEvents();
				string row = RowString(dataGrid.Rows[i]);

				var matches = reg.Match(row);
				if (matches.Success)
				{
					count++;
					// A running count is shown during the scan and replaced by the final total
					// afterward.
					lblMatches.Text = count.ToString();
					dataGrid.Rows[i].Selected = true;

					// Scroll to first match
					if (count == 1 && !(dataGrid.Rows[i].Displayed))
					{
						dataGrid.FirstDisplayedScrollingRowIndex = Math.Max(0, i - 1);
					}
				}
			}

			dataGrid.Focus();
			lblMatches.Text = dataGrid.SelectedRows.Count.ToString() + "  matches";
		}

		private void FormGrid_Shown(object sender, EventArgs e)
		{
			// Load had turned off row-header resizing, and it is turned back on here.
			dataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
			dataGrid.RowHeadersVisible = false;
			// Hide Explain selected for filter and explain views
			explainToolStripMenuItem.Visible = (viewType != ViewType.Filter && viewType != ViewType.ExplainCategories && viewType != ViewType.ExplainPages);
		}

		private void chCase_Click(object sender, EventArgs e)
		{
			// Clears the old result so it is not read against changed settings.
			lblMatches.Text = "";
		}

		private void tbSearch_Click(object sender, EventArgs e)
		{
			// Clears the old result or error when the user goes back to the pattern.
			lblMatches.Text = "";
		}

		private void copySelectionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Copy selection to clipboard
			if (dataGrid.SelectedRows.Count > 0)
			{
				try
				{
					// go through in reverse order. This is to copy Contiguous and Non-Contiguous grids selections.
					var sb = new StringBuilder();

					for (int i = dataGrid.SelectedRows.Count - 1; i >= 0; i--)
					{
						var row = dataGrid.SelectedRows[i];
						for (int iCol = 0; iCol < row.Cells.Count; iCol++)
						{
							var cell = row.Cells[iCol];
							// This uses the same null rule as Save. Each row ends with AppendLine,
							// not a fixed CRLF.
							bool isNull = (!(cell != null && cell.Value != null) || (cell.Value is SqlInt32 && ((SqlInt32)cell.Value).IsNull));
							string s = (iCol == 0 ? "" : "\t") + (isNull ? "" : cell.Value.ToString());
							sb.Append(s);
						}
						sb.AppendLine();
					}
					Clipboard.SetDataObject(sb.ToString());
				}
				catch
				{
					// Any clipboard failure gives only a beep.
					Console.Beep();
				}
			}
		}

		protected override bool ProcessCmdKey(ref Message message, Keys keys)
		{
			switch (keys)
			{
				// Ctrl+F moves focus to the search box, and returning true stops further handling
				// of the key. Other keys reach the base handler, which also serves the menu
				// shortcuts.
				case Keys.Control | Keys.F:
					tbSearch.Focus();
					return true;
			}
			return base.ProcessCmdKey(ref message, keys);
		}

		private void tbSearch_TextChanged(object sender, EventArgs e)
		{
			// The buttons stay disabled until the text holds a non-whitespace character, so a
			// pattern of only spaces cannot be run.
			bool searchIsActive = !string.IsNullOrWhiteSpace(tbSearch.Text);
			bnNext.Enabled = searchIsActive;
			bnPrev.Enabled = searchIsActive;
			bnAll.Enabled = searchIsActive;
		}

	}
}
