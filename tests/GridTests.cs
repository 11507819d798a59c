/*
 * Drives the grid window that the main window opens for query results, through its search, copy,
 * save and explain commands. Query sets the level rule, category and optional pages file on a
 * fresh first-run main window from Ui.Main, clicks a query button and returns the newest open
 * grid. Persons builds one such grid from six-column page lines. Tests then read the grid's
 * labels, its rows, the clipboard, the saved file or the explain grid it opens. Ui.Dispose closes
 * every form, which also lets one test run a second query.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HierarchyGUI;
using Xunit;

public class GridTests : Ui
{
    /// <summary>
    /// rule is the cbLevelParent index: 1 shows as (&lt;=) in grid titles and 0 as (&lt;). A null
    /// pages leaves tbPages as Ui.Main left it.
    /// </summary>
    FormGrid Query(string button, string category, string pages = null, int rule = 1)
    {
        var f = Main();
        Get<ComboBox>(f, "cbLevelParent").SelectedIndex = rule;
        Set(f, "tbCategory", category);
        if (pages != null) Set(f, "tbPages", Write("pages.txt", pages));
        Click(f, button);
        // Grid returns the last open FormGrid, so this is the window the click just opened.
        return Grid();
    }

    /// <summary>
    /// Homer sits only in Poets, which is not in the categories file, so only the first two lines
    /// should reach the grid.
    /// </summary>
    FormGrid Persons() => Query("bnPages", "Physics",
        "Albert Einstein\t1879\t1955\t76\t40\tPhysicists|\nDemocritus\t\t\t\t9\tPhysicists|\nHomer\t\t\t\t9\tPoets|\n");

    [Fact]
    public void Search_NextPrevAndAll_MatchRowsJoinedWithClubs()
    {
        var f = Main();
        Set(f, "tbMatches", "..");
        Click(f, "bnRunFilter");
        var g = Grid();
        var grid = Get<DataGridView>(g, "dataGrid");
        // Each row is searched as its cells joined with ♣, and case is ignored until chCase is
        // set. After the ".." filter, Physics♣2♣ at row 2 and Physicists♣2♣ at row 4 match, while
        // Quantum physics fails ^p and People has level 1.
        Set(g, "tbSearch", "^p.*♣2♣");
        Click(g, "bnAll");
        Assert.Equal("2  matches", Get<Label>(g, "lblMatches").Text);
        // With no row selected, Next starts from the top and stops on the first match.
        grid.ClearSelection();
        Click(g, "bnNext");
        Assert.Equal(2, grid.SelectedRows[0].Index);
        Click(g, "bnNext");
        Assert.Equal(4, grid.SelectedRows[0].Index);
        Click(g, "bnNext");
        Assert.Equal("No more matches", Get<Label>(g, "lblMatches").Text);
        // Prev after No more matches goes back to row 2, so the failed Next left the selection on
        // row 4.
        Click(g, "bnPrev");
        Assert.Equal(2, grid.SelectedRows[0].Index);
        Get<CheckBox>(g, "chCase").Checked = true;
        Click(g, "bnAll");
        Assert.Equal("0  matches", Get<Label>(g, "lblMatches").Text);
        // An unclosed group makes the pattern invalid, and each button puts the regex parser's
        // message in lblMatches.
        Set(g, "tbSearch", "(");
        foreach (var b in new[] { "bnNext", "bnPrev", "bnAll" })
        {
            Click(g, b);
            Assert.Contains("Not enough )'s", Get<Label>(g, "lblMatches").Text);
        }
        // ProcessCmdKey is protected, so it is called by reflection; Ctrl+F must be reported as
        // handled and must focus the search box.
        Assert.True((bool)Call(g, "ProcessCmdKey", new Message(), Keys.Control | Keys.F));
        Assert.Same(Get<TextBox>(g, "tbSearch"), g.ActiveControl);
    }

    [Fact]
    public void Persons_AreChosenBySixColumns_WithEmptyNumbersAsNulls()
    {
        var g = Persons();
        Assert.Equal(new[] { "Name", "Born", "Died", "Age", "Count", "Parents" }, Get<DataGridView>(g, "dataGrid").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
        // Empty Born, Died and Age fields show as Null, while Count stays a number.
        Assert.Equal(new[] { "Albert Einstein\t1879\t1955\t76\t40\tPhysicists|", "Democritus\tNull\tNull\tNull\t9\tPhysicists|" }, Rows(g));
    }

    [Fact]
    public void Copy_PutsTheSelectedRowsOnTheClipboard_WithEmptyFieldsForNulls()
    {
        var g = Persons();
        var grid = Get<DataGridView>(g, "dataGrid");
        grid.ClearSelection();
        // Only row 1 is selected, so the clipboard gets one line whose null numbers come back as
        // empty fields.
        grid.Rows[1].Selected = true;
        Click(g, "copySelectionToolStripMenuItem");
        Assert.Equal("Democritus\t\t\t\t9\tPhysicists|" + Environment.NewLine, Clipboard.GetText());
    }

    [Fact]
    public void Save_WritesAllRowsTabSeparated_WithEmptyFieldsForNulls()
    {
        var g = Persons();
        // Writing and then deleting the file makes sure the folder exists and no old file remains;
        // Answer then types the path into the save dialog.
        var path = Write("saved.txt", "");
        File.Delete(path);
        Answer(path);
        Click(g, "SaveToFileToolStripMenuItem");
        Assert.Equal("Albert Einstein\t1879\t1955\t76\t40\tPhysicists|\r\nDemocritus\t\t\t\t9\tPhysicists|\r\n", File.ReadAllText(path));
    }

    [Fact]
    public void Explain_ShowsThePathOfEachChildAndOfEachPage()
    {
        var g = Query("bnChildren", "Physics");
        Get<DataGridView>(g, "dataGrid").SelectAll();
        Click(g, "explainToolStripMenuItem");
        Assert.Equal("Reasons of Physics (<=) membership", Grid().Text);
        // Each explain row is a child with its level, then its path back up to Physics; Physics
        // itself gets an empty path.
        Assert.Equal(new[] { "Physicists (2)\t <- Physics (2)", "Physics (2)\t", "Quantum physics (2)\t <- Physics (2)" }, Rows(Grid()).OrderBy(r => r));
        // Closing every form lets Grid find the next query's windows rather than these.
        Dispose();
        g = Query("bnPages", "Physics", "Quantum entanglement\t12\tQuantum physics|\nAlbert Einstein\t40\tPhysicists|People|\n");
        Get<DataGridView>(g, "dataGrid").SelectAll();
        Click(g, "explainToolStripMenuItem");
        Assert.Equal("Reasons of classifying to Physics (<=)", Grid().Text);
        // Einstein is explained only through Physicists, since People is not under Physics.
        Assert.Equal(new[] { "Quantum entanglement\tQuantum physics (2)  <- Physics (2)", "Albert Einstein\tPhysicists (2)  <- Physics (2)" }, Rows(Grid()));
    }

    [Fact]
    public void Explain_FromParents_PointsUpWithLevels()
    {
        var g = Query("bnParents", "Physicists", rule: 0);
        Get<DataGridView>(g, "dataGrid").SelectAll();
        Click(g, "explainToolStripMenuItem");
        // With rule 0, only smaller level numbers count as parents, so Physics at level 2 is left
        // out and each arrow chain runs down to Physicists.
        Assert.Equal(new[] { "Articles (0)\t -> People (1) -> Physicists (2)", "People (1)\t -> Physicists (2)", "Physicists (2)\t" }, Rows(Grid()).OrderBy(r => r));
    }
}
