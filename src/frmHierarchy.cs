/*
 * Loads a category hierarchy from a tab-delimited file and runs three kinds of query on it: regex
 * filtering of category names, listing every parent or child of one category, and listing the
 * pages from a second file that fall under a category. Each query opens its result in a new
 * FormGrid window. The Hierarchy instance is built by LoadHierarchy on first use and rebuilt only
 * after the path box is edited by the user. Each query disables the inputs, updates the left
 * status label directly with Application.DoEvents so the window keeps repainting, and re-enables
 * the inputs at the end. Progress percentages are stored in a field and shown by a timer, and
 * settings are read on Load and written on closing in a fixed line order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Reflection;

namespace HierarchyGUI
{
    public class frmHierarchy : Form
    {
        /// <summary>
        /// The name is a relative path, so the settings file is read and written in the process's
        /// current working directory.
        /// </summary>
        private string sSettings = Assembly.GetEntryAssembly().GetName().Name+".Settings.txt";
        /// <summary>
        /// Stays null until the first query calls LoadHierarchy; after that it is reused until the
        /// path box is marked modified.
        /// </summary>
        private Hierarchy hierarchy = null;
        /// <summary>
        /// Progress text written by the query loops; timer_Tick copies it to lblStatusRight, so the
        /// label repaints at the timer's pace rather than once per item.
        /// </summary>
        private string lblStatusRightText;
        private IContainer components;
        private ToolTip toolTip;
        private Label lblStatus;
        private Panel pnlTop;
        private Button bnBrowseCategoriesAndParents;
        private TextBox tbCategoriesAndParents;
        private Label lblCategoriesAndParents;
        private Panel pnlBottom;
        private Panel pnlFill;
        private TabControl tabControl;
        private TabPage tabPageFilter;
        private Button bnRunFilter;
        private TextBox tbMatches;
        private Label lblMatches;
        private TabPage tabPageParentsAndChildren;
        /// <summary>
        /// Item order "&lt;", "&lt;=", "Any" matters twice: ParentLevelAllowance compares the
        /// texts, and the settings file stores the index.
        /// </summary>
        private ComboBox cbLevelParent;
        private Label lblParentLevel;
        private Button bnChildren;
        private Button bnParents;
        private TextBox tbCategory;
        private Label lblCategory;
        private TabPage tabPageClassification;
        private Button bnPages;
        /// <summary>
        /// Items are percentages of the pages file to sample; bnPages_Click parses the text with
        /// SafeDouble.
        /// </summary>
        private ComboBox cbUse;
        private Label lblPages;
        private Label lblUse;
        private TextBox tbPages;
        private Button bnBrowsePages;
		private Label lblStatusRight;
		private System.Windows.Forms.Timer timer;
		private CheckBox chCase;

		public frmHierarchy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes eight lines, overwriting the file, in exactly the order LoadSettings reads them
        /// back; a negative (unselected) index is saved as "0".
        /// </summary>
        void SaveSettings()
        {
            using (StreamWriter sw = new StreamWriter
            (sSettings,false, Encoding.UTF8))
            {
                sw.WriteLine(tbCategoriesAndParents.Text);
                sw.WriteLine(tbMatches.Text);
                sw.WriteLine(tbCategory.Text);
                sw.WriteLine(tbPages.Text);
                sw.WriteLine(cbUse.SelectedIndex<0?"0": cbUse.SelectedIndex.ToString());
                sw.WriteLine(cbLevelParent.SelectedIndex<0?"0":cbLevelParent.SelectedIndex.ToString());
                sw.WriteLine(tabControl.SelectedIndex < 0 ? "0" : tabControl.SelectedIndex.ToString());
                sw.WriteLine(chCase.Checked?"1":"0");
            }
        }

        /// <summary>
        /// DoEvents lets the label repaint, and runs any pending window messages, before the
        /// caller's long loop continues.
        /// </summary>
        public void SetStatus(string text)
        {
            lblStatus.Text = text;
            Application.DoEvents();
        }

        /// <summary>
        /// The null check matters: ReadLine returns null past the end of the file, and
        /// Convert.ToInt32 turns null into 0 instead of the default. Text that does not parse, such
        /// as "abc", also yields the default; "2" yields 2.
        /// </summary>
        public static int SafeInt(string s, int defaultValue)
        {
            int v = defaultValue;
            if (s != null)
            {
                try
                {
                    v = Convert.ToInt32(s);
                }
                catch
                {
                }
            }
            return v;
        }

        /// <summary>
        /// Uses the invariant culture so item texts such as "0.5" parse with a dot whatever the
        /// system locale; null or unparsable text returns the default.
        /// </summary>
        static double SafeDouble(string s, double defaultValue)
        {
            double v = defaultValue;
            if (s != null)
            {
                try
                {
                    v = Convert.ToDouble(s, CultureInfo.InvariantCulture);
                }
                catch
                {
                }
            }
            return v;
        }

        /// <summary>
        /// Any failure, such as a missing file on the first run, is swallowed. Fields read before
        /// the failure keep their values and the rest keep designer defaults. For example, a saved
        /// index of 7 for cbLevelParent throws on assignment, so the tab index and case flag lines
        /// are never applied.
        /// </summary>
        void LoadSettings()
        {
            try
            {
                using (StreamReader sr = new StreamReader
                (sSettings,Encoding.UTF8))
                {
                    tbCategoriesAndParents.Text = sr.ReadLine();
                    tbMatches.Text = sr.ReadLine();
                    tbCategory.Text = sr.ReadLine();
                    tbPages.Text = sr.ReadLine();
                    cbUse.SelectedIndex= SafeInt(sr.ReadLine(),0);
                    // A missing line defaults to index 1, the "<=" item.
                    cbLevelParent.SelectedIndex = SafeInt(sr.ReadLine(),1);
                    tabControl.SelectedIndex = SafeInt(sr.ReadLine(), 0);
                    // A missing line defaults to case-sensitive matching.
                    chCase.Checked =SafeInt(sr.ReadLine(), 1)!=0;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Settings are restored before the allowance is pushed. While hierarchy is still null the
        /// push does nothing; LoadHierarchy repeats it after building.
        /// </summary>
        private void frmHierarchy_Load(object sender, EventArgs e)
        {
            LoadSettings();
            SetParentLevelAllowance();
        }

        public string CurrentCategory()
        {
            return tbCategory.Text;
        }

        /// <summary>
        /// Returns the chosen path, or null when the dialog is cancelled; checkIfExists sets both
        /// the file and the path existence checks.
        /// </summary>
        public static string BrowseFile(bool checkIfExists=true)
        {
            var ofd = new OpenFileDialog();
            ofd.Title = "Choose file";
            ofd.Filter = "All files (*.*)|*.*|All files (*.*)|*.*";
            ofd.FilterIndex = 2;
            ofd.RestoreDirectory = false;
            ofd.CheckFileExists = ofd.CheckPathExists = checkIfExists;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }
            return null;
        }

        private void bnBrowseCategoriesAndParents_Click(object sender, EventArgs e)
        {
            string sFile = BrowseFile();
            // Text set from code leaves Modified false, so it is set too: the next query loads the file.
            if (sFile != null) { tbCategoriesAndParents.Text = sFile; tbCategoriesAndParents.Modified = true; }
        }

        Hierarchy.ParentLevelAllowanceType ParentLevelAllowance()
        {
            // The comparisons depend on the combo box item texts. "<=", any other text and an
            // empty selection all map to SameOrLower.
            return cbLevelParent.Text == "<" ? Hierarchy.ParentLevelAllowanceType.LowerOnly :
                    cbLevelParent.Text == "Any" ? Hierarchy.ParentLevelAllowanceType.Any : Hierarchy.ParentLevelAllowanceType.SameOrLower;
        }

        /// <summary>
        /// Pushes the combo box choice into an existing hierarchy only; LoadHierarchy calls it
        /// again after each rebuild so a new instance gets the current choice.
        /// </summary>
        void SetParentLevelAllowance()
        {
            if (hierarchy != null)
            {
                hierarchy.ParentLevelAllowance = ParentLevelAllowance();
            }
        }

        /// <summary>
        /// Rebuilds only when no hierarchy exists or the path box was edited; otherwise it returns
        /// true at once without checking the file again.
        /// </summary>
        bool LoadHierarchy() // True if no errors
        {
            if (hierarchy == null || tbCategoriesAndParents.Modified)
            {
                // Cleared before loading, so the same path is not reloaded on the next query
                // unless the box is edited again.
                tbCategoriesAndParents.Modified = false;
                lblStatus.Text = "Loading hierarchy...";
                Application.DoEvents();
                hierarchy = new Hierarchy(tbCategoriesAndParents.Text);
                SetParentLevelAllowance();
                // The Hierarchy is constructed first; failure is then judged by a missing file or
                // an empty CategoriesByName.
                bool bNotOk = !File.Exists(tbCategoriesAndParents.Text) || hierarchy.CategoriesByName.Count == 0;
                lblStatus.Text = bNotOk ? "There is something wrong with "+ lblCategoriesAndParents.Text : "";
                return !bNotOk;
            }
            return true;
        }

        private void bnRunFilter_Click(object sender, EventArgs e)
        {
            // Patterns shorter than two characters after trimming, such as "a", are refused before
            // any loading.
            if (tbMatches.Text.Trim().Length < 2)
            {
                lblStatus.Text = "Please enter longer 'Matches' string";
                System.Console.Beep();
                return;
            }

            // Disabling the inputs keeps clicks processed during DoEvents from starting a second
            // query while this one runs.
            EnableControls(false, this);
            if (LoadHierarchy())
            {
                FormGrid form = new FormGrid(FormGrid.ViewType.Filter, tbCategory.Text.Trim());
                SetStatus("Applying filter...");
                Regex rx;
                try
                {
                    // The trimmed text is compiled as a regular expression; text without
                    // metacharacters matches as a plain substring.
                    rx = new Regex(tbMatches.Text.Trim(),
                        chCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase);
                }
                catch (ArgumentException ex)
                {
                    // A malformed pattern is reported on the status line and nothing is listed.
                    SetStatus(ex.Message);
                    System.Console.Beep();
                    EnableControls(true, this);
                    return;
                }
                int iTotal = 0;
                int iMatch = 0;
                foreach (var cah in hierarchy.CategoriesByName)
                {
                    string sName = cah.Key;
                    int iLev = cah.Value.Level;
                    Application.DoEvents();
                    iTotal++;
                    // Entries with an empty name or a negative Level count toward iTotal, and so
                    // toward progress, but are never tested or listed.
                    if (sName != "" && iLev >= 0)
                    {
                        Match mtch = rx.Match(sName);
                        if (mtch.Success)
                        {
                            iMatch++;
                            form.AddCategory(sName, iLev);
                        }
                    }
                    // Progress is measured over all entries; for example, 250 of 1000 gives 0.25,
                    // shown by the percent format as "25.0%".
                    SetStatusRight(
                        String.Format(
                        "{0:0.0%}",
                            (double)iTotal / hierarchy.CategoriesByName.Count));
                }
                // The title shows the pattern and the number of matching categories.
                form.Text = "Filtered Categories [" + tbMatches.Text.Trim() + "] (" + iMatch + ")";
                form.Show();
                SetStatusRight("");
                SetStatus("");
            }
            EnableControls(true, this);


        }

        void frmHierarchy_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Only stores the text; it appears on screen at the next timer tick.
        /// </summary>
        public void SetStatusRight(string s)
        {
            lblStatusRightText = s;
        }

        /// <summary>
        /// Looks up the exact trimmed name, collects its relatives with AllRelatives(index, true),
        /// and lists those whose Level is not negative. Progress uses rels.Count as the divisor, so
        /// when entries are skipped it ends below 100%.
        /// </summary>
        private void bnChildren_Click(object sender, EventArgs e)
        {
            EnableControls(false, this);
            if (LoadHierarchy())
            {
                int iCategory = hierarchy.Index(tbCategory.Text.Trim());
                if (iCategory >= 0)
                {
                    lblStatus.Text = "Calculating children...";
                    Application.DoEvents();
                    var rels = hierarchy.AllRelatives(iCategory, true);
                    FormGrid form=new FormGrid(FormGrid.ViewType.Children,tbCategory.Text.Trim());
                    SetStatus("Please wait...");
                    int iTotal = 0;
                    foreach (int i in rels)
                    {
                        if (hierarchy.Level(i) >= 0)
                        {
                            iTotal++;
                            SetStatusRight(String.Format("{0:0.0%}",(double)iTotal/rels.Count));
                            form.AddCategory(hierarchy.CategoriesByIndex[i], hierarchy.Level(i));
                            Application.DoEvents();
                        }
                    }
                    // No listable relative at all is reported in a message box and no grid window
                    // is shown.
                    if (iTotal == 0)
                    {
                        MessageBox.Show("The category does not belong to the graph");
                    }
                    else
                    {
                        // The title carries the current parent-level choice and the number of
                        // listed categories.
                        form.Text = "Children of " + tbCategory.Text.Trim() +
                            " (" + cbLevelParent.SelectedItem.ToString() + ") " + iTotal;
                        form.Show();
                    }
                    SetStatusRight("");
                    SetStatus("");
                }
                else
                {
                    lblStatus.Text = "No such category '" + tbCategory.Text.Trim() + "'";
                }
            }
            EnableControls(true, this);
        }

        /// <summary>
        /// Same flow as bnChildren_Click, but AllRelatives is called with false and the grid uses
        /// the Parents view.
        /// </summary>
        private void bnParents_Click(object sender, EventArgs e)
        {
            EnableControls(false, this);
            if (LoadHierarchy())
            {
                int iCategory = hierarchy.Index(tbCategory.Text.Trim());
                if (iCategory >= 0)
                {
                    lblStatus.Text = "Calculating parents...";
                    Application.DoEvents();
                    var rels = hierarchy.AllRelatives(iCategory,false);
                    FormGrid form = new FormGrid(FormGrid.ViewType.Parents, tbCategory.Text.Trim());
                    SetStatus("Please wait...");
                    int iTotal = 0;
                    foreach (int i in rels)
                    {
                        if (hierarchy.Level(i) >= 0)
                        {
                            iTotal++;
                            SetStatusRight(String.Format("{0:0.0%}",(double)iTotal/rels.Count));
                            form.AddCategory(hierarchy.CategoriesByIndex[i], hierarchy.Level(i));
                            Application.DoEvents();
                        }
                    }
                    if (iTotal == 0)
                    {
                        MessageBox.Show("The category does not belong to the graph");
                    }
                    else
                    {
                        form.Text = "Parents of " + tbCategory.Text.Trim() +
                            " (" + cbLevelParent.SelectedItem.ToString() + ") " + iTotal;
                        form.Show();
                    }
                    SetStatusRight("");
                    SetStatus("");
                }
                else
                {
                    lblStatus.Text = "No such category '" + tbCategory.Text.Trim() + "'";
                }
            }
            EnableControls(true, this);
        }

        private void bnBrowsePages_Click(object sender, EventArgs e)
        {
            string sFile = BrowseFile();
            if (sFile != null) tbPages.Text = sFile;
        }

        // Get categories of page
        public List<string> PageCategories(string line)
        {
            // Splits the last tab-separated field on '|' and keeps the non-blank parts; for
            // example "Title\tx\tA|B||C" gives A, B and C. A line without a tab is treated as one
            // whole field.
            List<string> lsCategories = new List<string>();
            string[] Elts = line.Split('\t');
            string sCategories = Elts[Elts.Length - 1];
            string[] sCats = sCategories.Split('|');
            foreach (string s in sCats)
            {
                if (!String.IsNullOrWhiteSpace(s)) lsCategories.Add(s);
            }
            return lsCategories;
        }

        // Explain how a category contributes to a query category
        public string ExplainCategory(string category, Dictionary<int, int> allRelatives, bool direction)
        {
            // allRelatives maps a category index to the index it was reached from, with a negative
            // value ending the chain. Starting at the category's own index, it appends each
            // predecessor and its level. For example, with a map {5:2, 2:0, 0:-1} and the category
            // at index 5, it yields " <- name2 (level) <- name0 (level)" when direction is true.
            string s = "";
            // An empty map yields an empty explanation.
            if (allRelatives.Count > 0)
            {
                try
                {
                    int cc = hierarchy.CategoriesByName[category].Index;
                    while (cc >= 0)
                    {
                        int cc2 = allRelatives[cc];
                        if (cc2 < 0) break;
                        s += (direction? " <- ": " -> ")+hierarchy.CategoriesByIndex[cc2]+
                            " ("+hierarchy.Level(cc2)+")";
                        cc = cc2;
                    }
                }
                catch
                {
                    // A name missing from CategoriesByName or an index missing from the map ends
                    // the walk and returns the chain built so far, possibly empty.
                    return s;
                }
            }
            return s;
        }

        // Show dialog to explain categories of pages
        public void ExplainCategories(string categoryString, List<string> categories, bool direction)
        {
            // Builds the predecessor map once, then adds one grid row per category with its level
            // and chain.
            lblStatus.Text = "Calculating "+(direction?"children...":"parents")+"...";
            Application.DoEvents();

            // Explain relationship
            var allRelatives = hierarchy.AllRelativesAndPredecessors(categoryString,direction);

            lblStatus.Text = "";
            FormGrid form = new FormGrid(FormGrid.ViewType.ExplainCategories, "");
            for (int i = 0; i < categories.Count; i++)
            {
                Application.DoEvents();
                string category = categories[i];
                string s = ExplainCategory(category, allRelatives, direction);
                form.AddPath(category+" ("+hierarchy.Level(category)+ ")", s);
                // Progress is i divided by the count before the row is counted, so four categories
                // show 0%, 25%, 50% and 75% before being cleared.
                SetStatusRight(String.Format("{0:0.0%}", (double)i/ categories.Count));
            }
            SetStatusRight("");
            form.Text = "Reasons of " + categoryString + " (" +
                cbLevelParent.SelectedItem.ToString() + ") membership";
            form.Show();
        }

        // Show dialog to explain relationship of person pages to category
        public void ExplainPages(string categoryString, List<string> personLines, bool direction)
        {
            // For each page line, the first of its categories found among the relatives supplies
            // the explanation; pages with no such category still get a row with an empty
            // explanation.
            lblStatus.Text = "Calculating children...";
            Application.DoEvents();

            // Explain relationship
            var allRelatives = hierarchy.AllRelativesAndPredecessors(categoryString, direction);
            // Names of every category in the map, so each page category is checked with one set
            // lookup.
            HashSet<string> hs = new HashSet<string>();
            foreach (var cm in allRelatives)
            {
                hs.Add(hierarchy.CategoriesByIndex[cm.Key]);
            }
            lblStatus.Text = "";
            Application.DoEvents();

            // Show form
            FormGrid form = new FormGrid(FormGrid.ViewType.ExplainPages, "");
            int iPages = 0;
            for (int i = 0; i < personLines.Count; i++)
            {
                Application.DoEvents();
                string line = personLines[i];
                var pageCategories = PageCategories(line);
                // Each line needs at least one tab; the page title is the text before the first
                // one.
                string s0 = line.Substring(0, line.IndexOf('\t'));
                string s = "";
                foreach (string sCategory in pageCategories)
                {
                    if (hs.Contains(sCategory))
                    {
                        iPages++;
                        Application.DoEvents();
                        s = sCategory+" (" + hierarchy.Level(sCategory) + ") "+ExplainCategory(sCategory, allRelatives, direction);
                        break;
                    }
                }
                // Strips the space and arrow characters left at the ends, for example turning "Cat
                // (3) " into "Cat (3)" when the chain is empty.
                s = s.Trim(new char[] {' ','>','<','-'});
                form.AddPath(s0, s);
                SetStatusRight(String.Format("{0:0.0%}", (double)i / personLines.Count));
            }
            // iPages counts pages that had at least one related category.
            if (iPages == 0)
            {
                MessageBox.Show("Nothing to explain here");
            }
            else
            {
                form.Text = "Reasons of classifying to " + categoryString + " ("+
                    cbLevelParent.SelectedItem.ToString()+")";
                form.Show();
            }
            SetStatusRight("");
        }

        /// <summary>
        /// Lists pages from the pages file that have the chosen category or any of its children
        /// among their categories, optionally on a random sample of lines.
        /// </summary>
        private void bnPages_Click(object sender, EventArgs e)
        {
            EnableControls(false, this);
            if (LoadHierarchy())
            {
                int iCategory = hierarchy.Index(tbCategory.Text.Trim());
                string lastCategoryString = tbCategory.Text.Trim();
                if (iCategory >= 0)
                {
                    lblStatus.Text = "Calculating children...";
                    Application.DoEvents();
                    var rels = hierarchy.AllRelatives(iCategory,true);
                    List<string> lsRelCategories = new List<string>();
                    foreach (int i in rels)
                    {
                        lsRelCategories.Add(hierarchy.CategoriesByIndex[i].Trim());
                        Application.DoEvents();
                    }
                    lblStatus.Text = "Ordering children...";
                    Application.DoEvents();
                    // BinarySearch below needs this list sorted with the same default comparer it
                    // uses; without sorting, lookups can miss present names.
                    lsRelCategories.Sort();
                    lblStatus.Text = "Processing pages...";
                    Application.DoEvents();
                    FormGrid form = null;
                    SetStatus("Please wait...");
                    int iPages = 0;
                    try
                    {
                        FormGrid.ViewType vt=FormGrid.ViewType.Pages;
                        // Converts the percentage to a one-in-N rate: "100" gives 1, "25" gives 4,
                        // "0.1" gives 1000. An empty text falls back to 100, so every line is
                        // used.
                        int fraction = (int)Math.Round(100.0/SafeDouble(cbUse.Text,100.0));
                        // A seed taken from a new Guid gives a different sample on each run.
                        Random rnd = new Random(Guid.NewGuid().GetHashCode());
                        using (StreamReader sr = new StreamReader(tbPages.Text, Encoding.UTF8))
                        {
                            lblStatus.Text = "";
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                Application.DoEvents();
                                // Next(fraction) returns 0 to fraction-1, so each line is kept
                                // with probability 1/fraction, for example one line in four at
                                // 25%.
                                if (rnd.Next(fraction)!=0) continue;
                                string[] Elts = line.Split('\t');
                                // The first sampled line fixes the view: six fields select the
                                // Persons view, any other count selects Pages. Later lines are
                                // read with the same layout, and a shorter line in Persons mode
                                // throws into the catch below.
                                if (form==null)
                                {
                                    vt = Elts.Length == 6 ? FormGrid.ViewType.Persons : FormGrid.ViewType.Pages;
                                    form=new FormGrid(vt,tbCategory.Text.Trim());
                                }
                                List<string> lsCategories = PageCategories(line);
                                foreach (string s in lsCategories)
                                {
                                    int j=lsRelCategories.BinarySearch(s);
                                    // The query category itself matches as well as the names in
                                    // the sorted relatives list.
                                    if (j >= 0 || s==lastCategoryString)
                                    {
                                        iPages++;
                                        // Progress is the stream's byte position over its length;
                                        // StreamReader reads ahead in blocks, so the figure runs
                                        // ahead of the lines processed.
                                        SetStatusRight(String.Format("{0:0.0%}",(double)sr.BaseStream.Position/sr.BaseStream.Length)) ;
                                        if (vt==FormGrid.ViewType.Persons)
                                        {
                                            form.AddPerson(Elts[0], Elts[1], Elts[2], Elts[3], Elts[4], Elts[5]);
                                        }
                                        else
                                        {
                                            form.AddPage(Elts[0],Elts[1],Elts[Elts.Length-1]);
                                        }
                                        Application.DoEvents();
                                        // Stops at the first matching category so each page is
                                        // added once.
                                        break;
                                    }
                                }
                            }
                        }
                        // With no match, form may still be null, so only the message is shown; the
                        // else branch runs only after at least one page was added.
                        if (iPages == 0)
                        {
                            MessageBox.Show("Nothing categorized");
                        }
                        else
                        {
                            form.Text = "Pages belonging to " + tbCategory.Text.Trim() +
                                " (" + cbLevelParent.SelectedItem.ToString() + ") " + iPages;
                            form.Show();
                        }
                    }
                    catch
                    {
                        // Any failure while opening or reading the file, including a missing path
                        // or a short line, ends with this status and a beep.
                        lblStatus.Text = "Wrong " + tbPages.Text;
                        System.Console.Beep();
                    }
                    SetStatusRight("");
                }
                else
                {
                    lblStatus.Text = "No such category '" + tbCategory.Text.Trim() + "'";
                }
            }
            EnableControls(true, this);
        }

        /// <summary>
        /// Applies a new choice to the loaded hierarchy at once, so the next query uses it without
        /// reloading.
        /// </summary>
        private void cbLevelParent_SelectedValueChanged(object sender, EventArgs e)
        {
            SetParentLevelAllowance();
        }

		/// <summary>
		/// Runs on each tick of the designer-enabled timer, whose interval is left at the WinForms
		/// default of 100 ms.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			lblStatusRight.Text = lblStatusRightText;
		}

        /// <summary>
        /// Recurses into panels and group boxes but leaves labels enabled, so the status labels
        /// keep their normal look. The TabControl is neither, so it is switched as a whole, which
        /// also covers the controls on its pages.
        /// </summary>
        void EnableControls(bool bEnable, Control container)
        {
            foreach (Control control in container.Controls)
            {
                if (control is GroupBox || control is Panel)
                {
                    EnableControls(bEnable, control);
                }
                else if (control is Label)
                {
                    // Don't disable labels
                }
                else
                {
                    control.Enabled = bEnable;
                }
            }
        }

        /// <summary>
        /// components owns the tooltip and the timer, so disposing it also stops the status
        /// refresh.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: Load restores settings, FormClosing saves
        /// them, the buttons run queries, the level combo pushes its choice, and the timer is
        /// enabled from the start to refresh the right status label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblUse = new System.Windows.Forms.Label();
            this.bnBrowsePages = new System.Windows.Forms.Button();
            this.bnPages = new System.Windows.Forms.Button();
            this.lblPages = new System.Windows.Forms.Label();
            this.bnBrowseCategoriesAndParents = new System.Windows.Forms.Button();
            this.lblCategoriesAndParents = new System.Windows.Forms.Label();
            this.lblParentLevel = new System.Windows.Forms.Label();
            this.bnChildren = new System.Windows.Forms.Button();
            this.bnParents = new System.Windows.Forms.Button();
            this.lblCategory = new System.Windows.Forms.Label();
            this.bnRunFilter = new System.Windows.Forms.Button();
            this.lblMatches = new System.Windows.Forms.Label();
			this.chCase = new System.Windows.Forms.CheckBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageFilter = new System.Windows.Forms.TabPage();
            this.tbMatches = new System.Windows.Forms.TextBox();
            this.tabPageParentsAndChildren = new System.Windows.Forms.TabPage();
            this.cbLevelParent = new System.Windows.Forms.ComboBox();
            this.tbCategory = new System.Windows.Forms.TextBox();
            this.tabPageClassification = new System.Windows.Forms.TabPage();
            this.cbUse = new System.Windows.Forms.ComboBox();
            this.tbPages = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.tbCategoriesAndParents = new System.Windows.Forms.TextBox();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblStatusRight = new System.Windows.Forms.Label();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.tabControl.SuspendLayout();
            this.tabPageFilter.SuspendLayout();
            this.tabPageParentsAndChildren.SuspendLayout();
            this.tabPageClassification.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUse
            // 
            this.lblUse.AutoSize = true;
            this.lblUse.Location = new System.Drawing.Point(450, 31);
            this.lblUse.Name = "lblUse";
            this.lblUse.Size = new System.Drawing.Size(43, 13);
            this.lblUse.TabIndex = 7;
            this.lblUse.Text = "Use, %:";
            this.toolTip.SetToolTip(this.lblUse, "A random fraction of pages may be used");
            // 
            // bnBrowsePages
            // 
            this.bnBrowsePages.Location = new System.Drawing.Point(401, 25);
            this.bnBrowsePages.Name = "bnBrowsePages";
            this.bnBrowsePages.Size = new System.Drawing.Size(43, 23);
            this.bnBrowsePages.TabIndex = 6;
            this.bnBrowsePages.Text = "...";
            this.toolTip.SetToolTip(this.bnBrowsePages, "Browse");
            this.bnBrowsePages.UseVisualStyleBackColor = true;
            this.bnBrowsePages.Click += new System.EventHandler(this.bnBrowsePages_Click);
            // 
            // bnPages
            // 
            this.bnPages.Location = new System.Drawing.Point(559, 24);
            this.bnPages.Name = "bnPages";
            this.bnPages.Size = new System.Drawing.Size(58, 23);
            this.bnPages.TabIndex = 5;
            this.bnPages.Text = "Run";
            this.toolTip.SetToolTip(this.bnPages, "List pages, belonging to category");
            this.bnPages.UseVisualStyleBackColor = true;
            this.bnPages.Click += new System.EventHandler(this.bnPages_Click);
            // 
            // lblPages
            // 
            this.lblPages.AutoSize = true;
            this.lblPages.Location = new System.Drawing.Point(3, 29);
            this.lblPages.Name = "lblPages";
            this.lblPages.Size = new System.Drawing.Size(56, 13);
            this.lblPages.TabIndex = 3;
            this.lblPages.Text = "Pages file:";
            this.toolTip.SetToolTip(this.lblPages, "Path to a tab-delimited file.\r\nFirst column - page title, last column - categories" +
        ", concatenated with \'|\'.");
            // 
            // bnBrowseCategoriesAndParents
            // 
            this.bnBrowseCategoriesAndParents.Location = new System.Drawing.Point(569, 7);
            this.bnBrowseCategoriesAndParents.Name = "bnBrowseCategoriesAndParents";
            this.bnBrowseCategoriesAndParents.Size = new System.Drawing.Size(58, 23);
            this.bnBrowseCategoriesAndParents.TabIndex = 21;
            this.bnBrowseCategoriesAndParents.Text = "...";
            this.toolTip.SetToolTip(this.bnBrowseCategoriesAndParents, "Browse");
            this.bnBrowseCategoriesAndParents.UseVisualStyleBackColor = true;
            this.bnBrowseCategoriesAndParents.Click += new System.EventHandler(this.bnBrowseCategoriesAndParents_Click);
            // 
            // lblCategoriesAndParents
            // 
            this.lblCategoriesAndParents.AutoSize = true;
            this.lblCategoriesAndParents.Location = new System.Drawing.Point(10, 12);
            this.lblCategoriesAndParents.Name = "lblCategoriesAndParents";
            this.lblCategoriesAndParents.Size = new System.Drawing.Size(108, 13);
            this.lblCategoriesAndParents.TabIndex = 19;
            this.lblCategoriesAndParents.Text = "Categories && Parents:";
            this.toolTip.SetToolTip(this.lblCategoriesAndParents, "Path to tab-delimited Categories&Parents file.\r\nFirst column - title of page, the" +
        " last column - categories, concatenated with \'|\'.");
            // 
            // lblParentLevel
            // 
            this.lblParentLevel.AutoSize = true;
            this.lblParentLevel.Location = new System.Drawing.Point(337, 30);
            this.lblParentLevel.Name = "lblParentLevel";
            this.lblParentLevel.Size = new System.Drawing.Size(105, 13);
            this.lblParentLevel.TabIndex = 31;
            this.lblParentLevel.Text = "Parent vs child level:";
            this.toolTip.SetToolTip(this.lblParentLevel, "Select how parent level should be ralated to child level");
            // 
            // bnChildren
            // 
            this.bnChildren.Location = new System.Drawing.Point(560, 25);
            this.bnChildren.Name = "bnChildren";
            this.bnChildren.Size = new System.Drawing.Size(58, 23);
            this.bnChildren.TabIndex = 30;
            this.bnChildren.Text = "Children";
            this.toolTip.SetToolTip(this.bnChildren, "Generate list of all children");
            this.bnChildren.UseVisualStyleBackColor = true;
            this.bnChildren.Click += new System.EventHandler(this.bnChildren_Click);
            // 
            // bnParents
            // 
            this.bnParents.Location = new System.Drawing.Point(496, 25);
            this.bnParents.Name = "bnParents";
            this.bnParents.Size = new System.Drawing.Size(56, 23);
            this.bnParents.TabIndex = 29;
            this.bnParents.Text = "Parents";
            this.toolTip.SetToolTip(this.bnParents, "Generate list of all parents");
            this.bnParents.UseVisualStyleBackColor = true;
            this.bnParents.Click += new System.EventHandler(this.bnParents_Click);
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new System.Drawing.Point(3, 29);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 13);
            this.lblCategory.TabIndex = 27;
            this.lblCategory.Text = "Category:";
            this.toolTip.SetToolTip(this.lblCategory, "Category name, exactly, from the list of categories");
            // 
            // bnRunFilter
            // 
            this.bnRunFilter.Location = new System.Drawing.Point(559, 25);
            this.bnRunFilter.Name = "bnRunFilter";
            this.bnRunFilter.Size = new System.Drawing.Size(58, 23);
            this.bnRunFilter.TabIndex = 12;
            this.bnRunFilter.Text = "Run";
            this.toolTip.SetToolTip(this.bnRunFilter, "List categories, matching filter");
            this.bnRunFilter.UseVisualStyleBackColor = true;
            this.bnRunFilter.Click += new System.EventHandler(this.bnRunFilter_Click);
            // 
            // lblMatches
            // 
            this.lblMatches.AutoSize = true;
            this.lblMatches.Location = new System.Drawing.Point(5, 29);
            this.lblMatches.Name = "lblMatches";
            this.lblMatches.Size = new System.Drawing.Size(51, 13);
            this.lblMatches.TabIndex = 7;
            this.lblMatches.Text = "Matches:";
            this.toolTip.SetToolTip(this.lblMatches, "Enter regular expression or substring to search");
            // 
            // chCase
            // 
            this.chCase.AutoSize = true;
            this.chCase.Location = new System.Drawing.Point(502, 29);
            this.chCase.Name = "chCase";
            this.chCase.Size = new System.Drawing.Size(50, 17);
            this.chCase.TabIndex = 13;
            this.chCase.Text = "Case";
            this.toolTip.SetToolTip(this.chCase, "Case sensitivity");
            this.chCase.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageFilter);
            this.tabControl.Controls.Add(this.tabPageParentsAndChildren);
            this.tabControl.Controls.Add(this.tabPageClassification);
            this.tabControl.Location = new System.Drawing.Point(7, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ShowToolTips = true;
            this.tabControl.Size = new System.Drawing.Size(633, 98);
            this.tabControl.TabIndex = 27;
            // 
            // tabPageFilter
            // 
            this.tabPageFilter.Controls.Add(this.chCase);
            this.tabPageFilter.Controls.Add(this.bnRunFilter);
            this.tabPageFilter.Controls.Add(this.tbMatches);
            this.tabPageFilter.Controls.Add(this.lblMatches);
            this.tabPageFilter.Location = new System.Drawing.Point(4, 22);
            this.tabPageFilter.Name = "tabPageFilter";
            this.tabPageFilter.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFilter.Size = new System.Drawing.Size(625, 72);
            this.tabPageFilter.TabIndex = 0;
            this.tabPageFilter.Text = "Filter";
            this.tabPageFilter.ToolTipText = "List categories, matching substring or RegEx";
            this.tabPageFilter.UseVisualStyleBackColor = true;
            // 
            // tbMatches
            // 
            this.tbMatches.Location = new System.Drawing.Point(62, 26);
            this.tbMatches.Name = "tbMatches";
            this.tbMatches.Size = new System.Drawing.Size(427, 20);
            this.tbMatches.TabIndex = 8;
            // 
            // tabPageParentsAndChildren
            // 
            this.tabPageParentsAndChildren.Controls.Add(this.cbLevelParent);
            this.tabPageParentsAndChildren.Controls.Add(this.lblParentLevel);
            this.tabPageParentsAndChildren.Controls.Add(this.bnChildren);
            this.tabPageParentsAndChildren.Controls.Add(this.bnParents);
            this.tabPageParentsAndChildren.Controls.Add(this.tbCategory);
            this.tabPageParentsAndChildren.Controls.Add(this.lblCategory);
            this.tabPageParentsAndChildren.Location = new System.Drawing.Point(4, 22);
            this.tabPageParentsAndChildren.Name = "tabPageParentsAndChildren";
            this.tabPageParentsAndChildren.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageParentsAndChildren.Size = new System.Drawing.Size(625, 72);
            this.tabPageParentsAndChildren.TabIndex = 1;
            this.tabPageParentsAndChildren.Text = "Parents & Children";
            this.tabPageParentsAndChildren.ToolTipText = "List parents or children of a given category";
            this.tabPageParentsAndChildren.UseVisualStyleBackColor = true;
            // 
            // cbLevelParent
            // 
            this.cbLevelParent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLevelParent.FormattingEnabled = true;
            this.cbLevelParent.Items.AddRange(new object[] {
            "<",
            "<=",
            "Any"});
            this.cbLevelParent.SelectedIndex = 1;
            this.cbLevelParent.Location = new System.Drawing.Point(444, 26);
            this.cbLevelParent.Name = "cbLevelParent";
            this.cbLevelParent.Size = new System.Drawing.Size(43, 21);
            this.cbLevelParent.TabIndex = 32;
            this.cbLevelParent.SelectedValueChanged += new System.EventHandler(this.cbLevelParent_SelectedValueChanged);
            // 
            // tbCategory
            // 
            this.tbCategory.Location = new System.Drawing.Point(60, 26);
            this.tbCategory.Name = "tbCategory";
            this.tbCategory.Size = new System.Drawing.Size(271, 20);
            this.tbCategory.TabIndex = 28;
            // 
            // tabPageClassification
            // 
            this.tabPageClassification.Controls.Add(this.bnPages);
            this.tabPageClassification.Controls.Add(this.cbUse);
            this.tabPageClassification.Controls.Add(this.lblPages);
            this.tabPageClassification.Controls.Add(this.lblUse);
            this.tabPageClassification.Controls.Add(this.tbPages);
            this.tabPageClassification.Controls.Add(this.bnBrowsePages);
            this.tabPageClassification.Location = new System.Drawing.Point(4, 22);
            this.tabPageClassification.Name = "tabPageClassification";
            this.tabPageClassification.Size = new System.Drawing.Size(625, 72);
            this.tabPageClassification.TabIndex = 2;
            this.tabPageClassification.Text = "Classification";
            this.tabPageClassification.ToolTipText = "List pages belonging to a given category ";
            this.tabPageClassification.UseVisualStyleBackColor = true;
            // 
            // cbUse
            // 
            this.cbUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUse.FormattingEnabled = true;
            this.cbUse.Items.AddRange(new object[] {
            "100",
            "50",
            "25",
            "10",
            "5",
            "3",
            "2",
            "1",
            "0.5",
            "0.25",
            "0.1"});
            this.cbUse.Location = new System.Drawing.Point(492, 26);
            this.cbUse.Name = "cbUse";
            this.cbUse.Size = new System.Drawing.Size(53, 21);
            this.cbUse.TabIndex = 8;
            // 
            // tbPages
            // 
            this.tbPages.Location = new System.Drawing.Point(65, 27);
            this.tbPages.Name = "tbPages";
            this.tbPages.Size = new System.Drawing.Size(329, 20);
            this.tbPages.TabIndex = 4;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblStatus.Location = new System.Drawing.Point(12, 11);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 7;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.bnBrowseCategoriesAndParents);
            this.pnlTop.Controls.Add(this.tbCategoriesAndParents);
            this.pnlTop.Controls.Add(this.lblCategoriesAndParents);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(640, 35);
            this.pnlTop.TabIndex = 16;
            // 
            // tbCategoriesAndParents
            // 
            this.tbCategoriesAndParents.Location = new System.Drawing.Point(124, 9);
            this.tbCategoriesAndParents.Name = "tbCategoriesAndParents";
            this.tbCategoriesAndParents.Size = new System.Drawing.Size(431, 20);
            this.tbCategoriesAndParents.TabIndex = 20;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblStatusRight);
            this.pnlBottom.Controls.Add(this.lblStatus);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 151);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(640, 35);
            this.pnlBottom.TabIndex = 17;
            // 
            // lblStatusRight
            // 
            this.lblStatusRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatusRight.Location = new System.Drawing.Point(565, 12);
            this.lblStatusRight.Name = "lblStatusRight";
            this.lblStatusRight.Size = new System.Drawing.Size(70, 13);
            this.lblStatusRight.TabIndex = 8;
            this.lblStatusRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.tabControl);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.Location = new System.Drawing.Point(0, 35);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(640, 116);
            this.pnlFill.TabIndex = 18;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // frmHierarchy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 186);
            this.Controls.Add(this.pnlFill);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmHierarchy";
            this.Text = "Hierarchy";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmHierarchy_FormClosing);
            this.Load += new System.EventHandler(this.frmHierarchy_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageFilter.ResumeLayout(false);
            this.tabPageFilter.PerformLayout();
            this.tabPageParentsAndChildren.ResumeLayout(false);
            this.tabPageParentsAndChildren.PerformLayout();
            this.tabPageClassification.ResumeLayout(false);
            this.tabPageClassification.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlFill.ResumeLayout(false);
            this.ResumeLayout(false);

        }
     }
}
