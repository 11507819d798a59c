/*
 * Tests the main window frmHierarchy through its controls and click handlers. It covers restoring
 * and writing the settings file, the browse buttons, the regex filter, the children, parents and
 * pages queries, and the messages shown on bad input. Most tests start from Ui.Main, a first run
 * on the shared categories file, then set control text, click, and read the status label or the
 * grid that opened. The last two tests call the parsing helpers directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HierarchyGUI;
using Xunit;

public class MainWindowTests : Ui
{
    /// <summary>
    /// Poetry belongs to Literature, which is not in the categories file, so no Physics query
    /// should list it.
    /// </summary>
    const string Pages = "Quantum entanglement\t12\tQuantum physics|\nAlbert Einstein\t40\tPhysicists|People|\nPoetry\t5\tLiterature|\n";

    [Fact]
    public void Start_RestoresTheEightSettingsLines_AndWritesThemBackOnClose()
    {
        var f = new frmHierarchy();
        // The settings path is read before Show, so the file already exists when the window loads
        // it.
        var settings = Get<string>(f, "sSettings");
        // Four paths and texts come first, then four numbers: the cbUse index, the cbLevelParent
        // index, the selected tab and the case flag. As the next assertion shows, 3 selects the
        // cbUse item 10 and 2 selects the rule Any.
        File.WriteAllLines(settings, new[] { "cats.txt", "Phys", "Physics", "pages.txt", "3", "2", "1", "0" });
        f.Show();
        Assert.Equal("Hierarchy", f.Text);
        Assert.Equal(3, Get<TabControl>(f, "tabControl").TabPages.Count);
        Assert.Equal(new[] { "cats.txt", "Phys", "Physics", "pages.txt", "10", "Any" },
            new[] { "tbCategoriesAndParents", "tbMatches", "tbCategory", "tbPages", "cbUse", "cbLevelParent" }.Select(c => Get<Control>(f, c).Text));
        Assert.Equal(1, Get<TabControl>(f, "tabControl").SelectedIndex);
        Assert.False(Get<CheckBox>(f, "chCase").Checked);
        Set(f, "tbMatches", "Quant");
        // Closing writes all eight lines back, including the Matches text typed since.
        f.Close();
        Assert.Equal(new[] { "cats.txt", "Quant", "Physics", "pages.txt", "3", "2", "1", "0" }, File.ReadAllLines(settings));
    }

    [Fact]
    public void Browse_FillsThePaths_AndTheNextQueryReadsTheChosenFile()
    {
        var f = Main();
        Set(f, "tbMatches", "ph");
        Click(f, "bnRunFilter");
        Assert.Equal("Filtered Categories [ph] (3)", Grid().Text);
        var other = Write("other.txt", "Articles\t\nPhilosophy\tArticles|\n");
        // Answer must be armed before the click, because the file dialog blocks until it is
        // closed.
        Answer(other);
        Click(f, "bnBrowseCategoriesAndParents");
        Assert.Equal(other, Get<TextBox>(f, "tbCategoriesAndParents").Text);
        Click(f, "bnRunFilter");
        // The next filter reads the chosen file, where Philosophy sits directly under Articles at
        // level 1.
        Assert.Equal(new[] { "Philosophy\t1" }, Rows(Grid()));
        var pages = Write("pages.txt", Pages);
        Answer(pages);
        Click(f, "bnBrowsePages");
        Assert.Equal(pages, Get<TextBox>(f, "tbPages").Text);
    }

    [Fact]
    public void Filter_ListsLeveledMatches_WithAndWithoutCase()
    {
        var f = Main();
        Set(f, "tbMatches", "ph");
        Click(f, "bnRunFilter");
        Assert.Equal("Filtered Categories [ph] (3)", Grid().Text);
        // Without chCase the match ignores case, so ph finds all three categories; with it set, Ph
        // drops Quantum physics.
        Assert.Equal(new[] { "Physics\t2", "Quantum physics\t2", "Physicists\t2" }, Rows(Grid()));
        Get<CheckBox>(f, "chCase").Checked = true;
        Set(f, "tbMatches", "Ph");
        Click(f, "bnRunFilter");
        Assert.Equal(new[] { "Physics\t2", "Physicists\t2" }, Rows(Grid()));
        // An invalid pattern reports the regex error in the status label and leaves the filter
        // button usable.
        Set(f, "tbMatches", "((");
        Click(f, "bnRunFilter");
        Assert.Contains("Not enough )'s", Status(f));
        Assert.True(Get<Button>(f, "bnRunFilter").Enabled);
    }

    [Fact]
    public void Filter_TooShortMatches_StopsWithTheMessage()
    {
        var f = Main();
        // A single letter padded with spaces counts as too short, and no grid opens.
        Set(f, "tbMatches", " p ");
        Click(f, "bnRunFilter");
        Assert.Equal("Please enter longer 'Matches' string", Status(f));
        Assert.Null(Grid());
    }

    [Fact]
    public void Children_OnAFirstRun_UseTheDefaultLevelRule()
    {
        var f = Main();
        Set(f, "tbCategory", "Physics");
        Click(f, "bnChildren");
        // The rule is untouched here, so the title shows the default (<=) and the count 3, which
        // includes Physics itself.
        Assert.Equal("Children of Physics (<=) 3", Grid().Text);
        Assert.Equal(new[] { "Physicists\t2", "Physics\t2", "Quantum physics\t2" }, Rows(Grid()).OrderBy(r => r));
    }

    [Fact]
    public void Children_OfAnUnknownOrUnleveledCategory_AreRefused()
    {
        var f = Main();
        Set(f, "tbCategory", "Nope");
        Click(f, "bnChildren");
        Assert.Equal("No such category 'Nope'", Status(f));
        Set(f, "tbCategory", "Stubs");
        // Stubs exists but has no level, so the refusal comes as a message box, which Answer reads
        // into Said.
        Answer();
        Click(f, "bnChildren");
        Assert.Equal(new[] { "The category does not belong to the graph" }, Said);
        Assert.Null(Grid());
    }

    [Fact]
    public void Parents_FollowTheChosenLevelRule()
    {
        var f = Main();
        Get<ComboBox>(f, "cbLevelParent").SelectedIndex = 0;
        Set(f, "tbCategory", "Physicists");
        Click(f, "bnParents");
        // Rule index 0 keeps only parents with smaller level numbers, so Physics at level 2 is
        // excluded.
        Assert.Equal("Parents of Physicists (<) 3", Grid().Text);
        Assert.Equal(new[] { "Articles\t0", "People\t1", "Physicists\t2" }, Rows(Grid()).OrderBy(r => r));
    }

    [Fact]
    public void Classification_ListsThePagesOfTheCategoryAndItsChildren()
    {
        var f = Main();
        Set(f, "tbCategory", "Physics");
        Set(f, "tbPages", Write("pages.txt", Pages));
        Click(f, "bnPages");
        // A page is listed when its last column names a category found under Physics: Quantum
        // entanglement via Quantum physics and Einstein via Physicists, but not Poetry.
        // Three-column lines give three headers.
        Assert.Equal("Pages belonging to Physics (<=) 2", Grid().Text);
        Assert.Equal("", Status(f));
        Assert.Equal(new[] { "Quantum entanglement\t12\tQuantum physics|", "Albert Einstein\t40\tPhysicists|People|" }, Rows(Grid()));
        Assert.Equal(new[] { "Name", "Count", "Parents" }, Get<DataGridView>(Grid(), "dataGrid").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
    }

    [Fact]
    public void Classification_SamplesAboutTheChosenShareOfLines()
    {
        var f = Main();
        Set(f, "tbCategory", "Physics");
        // Every line belongs to Physics. cbUse index 3, shown as 10 in the settings test, should
        // keep about a tenth, near 200, and the range leaves room for sampling variation.
        Set(f, "tbPages", Write("many.txt", string.Concat(Enumerable.Range(0, 2000).Select(i => "P" + i + "\t1\tPhysics|\n"))));
        Get<ComboBox>(f, "cbUse").SelectedIndex = 3;
        Click(f, "bnPages");
        Assert.InRange(Rows(Grid()).Length, 120, 280);
    }

    [Fact]
    public void Classification_OnAMissingPagesFile_SaysWrongPath_AndOpensNoGrid()
    {
        var f = Main();
        Set(f, "tbCategory", "Physics");
        // The folder does not exist, so the pages file cannot be opened; the status shows Wrong
        // with the path, and no grid opens.
        var missing = Path.Combine(Path.GetTempPath(), "no-such-dir", "pages.txt");
        Set(f, "tbPages", missing);
        Click(f, "bnPages");
        Assert.Equal("Wrong " + missing, Status(f));
        Assert.Null(Grid());
    }

    [Fact]
    public void PageCategories_TakeTheLastColumn_AndDropBlankPieces()
    {
        // Only the text after the last tab is split on '|', and empty or blank pieces are dropped:
        // a| |b| gives a and b.
        Assert.Equal(new[] { "a", "b" }, new frmHierarchy().PageCategories("Title\t3\ta| |b|"));
        Assert.Empty(new frmHierarchy().PageCategories("Title\t3\t"));
    }

    [Fact]
    public void SafeInt_AndToSqlInt_FallBackOnBadOrEmptyText()
    {
        // SafeInt returns the fallback for text that is not a number and for null.
        Assert.Equal(12, frmHierarchy.SafeInt("12", 0));
        Assert.Equal(5, frmHierarchy.SafeInt("x", 5));
        Assert.Equal(7, frmHierarchy.SafeInt(null, 7));
        // ToSqlInt returns a null for empty text, but int.MinValue for other text that is not a
        // number.
        Assert.True(FormGrid.ToSqlInt("").IsNull);
        Assert.Equal(int.MinValue, FormGrid.ToSqlInt("n/a").Value);
    }
}
