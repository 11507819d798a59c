namespace HierarchyGUI
{
	partial class FormGrid
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.chCase = new System.Windows.Forms.CheckBox();
			this.lblMatches = new System.Windows.Forms.Label();
			this.bnAll = new System.Windows.Forms.Button();
			this.bnPrev = new System.Windows.Forms.Button();
			this.bnNext = new System.Windows.Forms.Button();
			this.tbSearch = new System.Windows.Forms.TextBox();
			this.lblSearch = new System.Windows.Forms.Label();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.dataGrid = new System.Windows.Forms.DataGridView();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copySelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.explainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lblStatus = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.dataSet = new System.Data.DataSet();
			this.dtCategories = new System.Data.DataTable();
			this.dataColCategory = new System.Data.DataColumn();
			this.dataColLevel = new System.Data.DataColumn();
			this.dtPages = new System.Data.DataTable();
			this.dataColName = new System.Data.DataColumn();
			this.dataColCount = new System.Data.DataColumn();
			this.dataParents = new System.Data.DataColumn();
			this.dtPersons = new System.Data.DataTable();
			this.dataColPersonName = new System.Data.DataColumn();
			this.dataColBorn = new System.Data.DataColumn();
			this.dataColDied = new System.Data.DataColumn();
			this.dataColAge = new System.Data.DataColumn();
			this.dataColPersonCount = new System.Data.DataColumn();
			this.dataColPersonParents = new System.Data.DataColumn();
			this.dtExplain = new System.Data.DataTable();
			this.dataColTitle = new System.Data.DataColumn();
			this.dataColPath = new System.Data.DataColumn();
			this.pnlBottom.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtCategories)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtPages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtPersons)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtExplain)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.chCase);
			this.pnlBottom.Controls.Add(this.lblMatches);
			this.pnlBottom.Controls.Add(this.bnAll);
			this.pnlBottom.Controls.Add(this.bnPrev);
			this.pnlBottom.Controls.Add(this.bnNext);
			this.pnlBottom.Controls.Add(this.tbSearch);
			this.pnlBottom.Controls.Add(this.lblSearch);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 239);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(1015, 30);
			this.pnlBottom.TabIndex = 10;
			// 
			// chCase
			// 
			this.chCase.AutoSize = true;
			this.chCase.Location = new System.Drawing.Point(489, 9);
			this.chCase.Name = "chCase";
			this.chCase.Size = new System.Drawing.Size(50, 17);
			this.chCase.TabIndex = 7;
			this.chCase.Text = "Case";
			this.toolTip.SetToolTip(this.chCase, "Case sensitivity");
			this.chCase.UseVisualStyleBackColor = true;
			this.chCase.Click += new System.EventHandler(this.chCase_Click);
			// 
			// lblMatches
			// 
			this.lblMatches.AutoSize = true;
			this.lblMatches.Location = new System.Drawing.Point(685, 11);
			this.lblMatches.Name = "lblMatches";
			this.lblMatches.Size = new System.Drawing.Size(0, 13);
			this.lblMatches.TabIndex = 5;
			// 
			// bnAll
			// 
			this.bnAll.Enabled = false;
			this.bnAll.Location = new System.Drawing.Point(637, 6);
			this.bnAll.Name = "bnAll";
			this.bnAll.Size = new System.Drawing.Size(40, 23);
			this.bnAll.TabIndex = 4;
			this.bnAll.Text = "All";
			this.toolTip.SetToolTip(this.bnAll, "Search and select all occurences");
			this.bnAll.UseVisualStyleBackColor = true;
			this.bnAll.Click += new System.EventHandler(this.bnAll_Click);
			// 
			// bnPrev
			// 
			this.bnPrev.Enabled = false;
			this.bnPrev.Location = new System.Drawing.Point(591, 6);
			this.bnPrev.Name = "bnPrev";
			this.bnPrev.Size = new System.Drawing.Size(40, 23);
			this.bnPrev.TabIndex = 3;
			this.bnPrev.Text = "Prev";
			this.toolTip.SetToolTip(this.bnPrev, "Search previous occurance and select it");
			this.bnPrev.UseVisualStyleBackColor = true;
			this.bnPrev.Click += new System.EventHandler(this.bnPrev_Click);
			// 
			// bnNext
			// 
			this.bnNext.Enabled = false;
			this.bnNext.Location = new System.Drawing.Point(545, 6);
			this.bnNext.Name = "bnNext";
			this.bnNext.Size = new System.Drawing.Size(40, 23);
			this.bnNext.TabIndex = 2;
			this.bnNext.Text = "Next";
			this.toolTip.SetToolTip(this.bnNext, "Search next occurance and select it");
			this.bnNext.UseVisualStyleBackColor = true;
			this.bnNext.Click += new System.EventHandler(this.bnNext_Click);
			// 
			// tbSearch
			// 
			this.tbSearch.Location = new System.Drawing.Point(59, 7);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(422, 20);
			this.tbSearch.TabIndex = 1;
			this.tbSearch.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
			// 
			// lblSearch
			// 
			this.lblSearch.AutoSize = true;
			this.lblSearch.Location = new System.Drawing.Point(9, 10);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(44, 13);
			this.lblSearch.TabIndex = 0;
			this.lblSearch.Text = "Search:";
			this.toolTip.SetToolTip(this.lblSearch, "Enter string or regular expression to search");
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.dataGrid);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(1015, 239);
			this.pnlTop.TabIndex = 1;
			// 
			// dataGrid
			// 
			this.dataGrid.AllowUserToAddRows = false;
			this.dataGrid.AllowUserToDeleteRows = false;
			this.dataGrid.AllowUserToOrderColumns = true;
			this.dataGrid.AllowUserToResizeRows = false;
			this.dataGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGrid.ContextMenuStrip = this.contextMenuStrip;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGrid.Location = new System.Drawing.Point(12, -6);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.ReadOnly = true;
			this.dataGrid.RowHeadersVisible = false;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGrid.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGrid.ShowCellToolTips = false;
			this.dataGrid.Size = new System.Drawing.Size(469, 201);
			this.dataGrid.TabIndex = 0;
			this.dataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellContentClick);
			this.dataGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellMouseEnter);
			this.dataGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_CellMouseLeave);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copySelectionToolStripMenuItem,
			this.explainToolStripMenuItem,
			this.saveAllToFileToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(226, 70);
			// 
			// copySelectionToolStripMenuItem
			// 
			this.copySelectionToolStripMenuItem.Name = "copySelectionToolStripMenuItem";
			this.copySelectionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copySelectionToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.copySelectionToolStripMenuItem.Text = "Copy selection";
			this.copySelectionToolStripMenuItem.Click += new System.EventHandler(this.copySelectionToolStripMenuItem_Click);
			// 
			// explainToolStripMenuItem
			// 
			this.explainToolStripMenuItem.Name = "explainToolStripMenuItem";
			this.explainToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.explainToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.explainToolStripMenuItem.Text = "Explain selected rows";
			this.explainToolStripMenuItem.Click += new System.EventHandler(this.explainToolStripMenuItem_Click);
			// 
			// saveAllToFileToolStripMenuItem
			// 
			this.saveAllToFileToolStripMenuItem.Name = "saveAllToFileToolStripMenuItem";
			this.saveAllToFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveAllToFileToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this.saveAllToFileToolStripMenuItem.Text = "Save";
			this.saveAllToFileToolStripMenuItem.Click += new System.EventHandler(this.SaveToFileToolStripMenuItem_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblStatus.Location = new System.Drawing.Point(0, 269);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(0, 13);
			this.lblStatus.TabIndex = 2;
			// 
			// dataSet
			// 
			this.dataSet.DataSetName = "NewDataSet";
			this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
			this.dtCategories,
			this.dtPages,
			this.dtPersons,
			this.dtExplain});
			// 
			// dtCategories
			// 
			this.dtCategories.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColCategory,
			this.dataColLevel});
			this.dtCategories.TableName = "tableCategories";
			// 
			// dataColCategory
			// 
			this.dataColCategory.Caption = "Category";
			this.dataColCategory.ColumnName = "Category";
			// 
			// dataColLevel
			// 
			this.dataColLevel.Caption = "Level";
			this.dataColLevel.ColumnName = "Level";
			this.dataColLevel.DataType = typeof(System.Data.SqlTypes.SqlInt32);
			// 
			// dtPages
			// 
			this.dtPages.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColName,
			this.dataColCount,
			this.dataParents});
			this.dtPages.TableName = "tablePages";
			// 
			// dataColName
			// 
			this.dataColName.Caption = "Name";
			this.dataColName.ColumnName = "Name";
			// 
			// dataColCount
			// 
			this.dataColCount.Caption = "Count";
			this.dataColCount.ColumnName = "Count";
			this.dataColCount.DataType = typeof(System.Data.SqlTypes.SqlInt32);
			// 
			// dataParents
			// 
			this.dataParents.Caption = "Parents";
			this.dataParents.ColumnName = "Parents";
			// 
			// dtPersons
			// 
			this.dtPersons.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColPersonName,
			this.dataColBorn,
			this.dataColDied,
			this.dataColAge,
			this.dataColPersonCount,
			this.dataColPersonParents});
			this.dtPersons.TableName = "tablePersons";
			// 
			// dataColPersonName
			// 
			this.dataColPersonName.Caption = "Name";
			this.dataColPersonName.ColumnName = "Name";
			// 
			// dataColBorn
			// 
			this.dataColBorn.Caption = "Born";
			this.dataColBorn.ColumnName = "Born";
			this.dataColBorn.DataType = typeof(System.Data.SqlTypes.SqlInt32);
			// 
			// dataColDied
			// 
			this.dataColDied.Caption = "Died";
			this.dataColDied.ColumnName = "Died";
			this.dataColDied.DataType = typeof(System.Data.SqlTypes.SqlInt32);
			// 
			// dataColAge
			// 
			this.dataColAge.Caption = "Age";
			this.dataColAge.ColumnName = "Age";
			this.dataColAge.DataType = typeof(System.Data.SqlTypes.SqlInt32);
			// 
			// dataColPersonCount
			// 
			this.dataColPersonCount.Caption = "Count";
			this.dataColPersonCount.ColumnName = "Count";
			this.dataColPersonCount.DataType = typeof(System.Data.SqlTypes.SqlInt32);
			// 
			// dataColPersonParents
			// 
			this.dataColPersonParents.Caption = "Parents";
			this.dataColPersonParents.ColumnName = "Parents";
			// 
			// dtExplain
			// 
			this.dtExplain.Columns.AddRange(new System.Data.DataColumn[] {
			this.dataColTitle,
			this.dataColPath});
			this.dtExplain.TableName = "tableExplain";
			// 
			// dataColTitle
			// 
			this.dataColTitle.Caption = "Title";
			this.dataColTitle.ColumnName = "Title";
			// 
			// dataColPath
			// 
			this.dataColPath.Caption = "Path";
			this.dataColPath.ColumnName = "Path";
			// 
			// FormGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1015, 282);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.lblStatus);
			this.Name = "FormGrid";
			this.Text = "Grid";
			this.Load += new System.EventHandler(this.FormGrid_Load);
			this.Shown += new System.EventHandler(this.FormGrid_Shown);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtCategories)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtPages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtPersons)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtExplain)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.DataGridView dataGrid;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.ToolStripMenuItem saveAllToFileToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem explainToolStripMenuItem;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button bnAll;
		private System.Windows.Forms.Button bnPrev;
		private System.Windows.Forms.Button bnNext;
		private System.Windows.Forms.TextBox tbSearch;
		private System.Windows.Forms.Label lblSearch;
		private System.Data.DataSet dataSet;
		private System.Data.DataTable dtCategories;
		private System.Data.DataColumn dataColCategory;
		private System.Data.DataColumn dataColLevel;
		private System.Data.DataTable dtPages;
		private System.Data.DataColumn dataColName;
		private System.Data.DataColumn dataColCount;
		private System.Data.DataColumn dataParents;
		private System.Data.DataTable dtPersons;
		private System.Data.DataColumn dataColPersonName;
		private System.Data.DataColumn dataColBorn;
		private System.Data.DataColumn dataColDied;
		private System.Data.DataColumn dataColAge;
		private System.Data.DataColumn dataColPersonCount;
		private System.Data.DataColumn dataColPersonParents;
		private System.Windows.Forms.Label lblMatches;
		private System.Windows.Forms.CheckBox chCase;
		private System.Windows.Forms.ToolStripMenuItem copySelectionToolStripMenuItem;
		private System.Data.DataTable dtExplain;
		private System.Data.DataColumn dataColTitle;
		private System.Data.DataColumn dataColPath;
	}
}
