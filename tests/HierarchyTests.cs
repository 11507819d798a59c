/*
 * Tests the Hierarchy class on its own, each time from a category file written to a temporary
 * folder. Two-column lines derive levels from the distance to Articles, and three-column lines
 * keep their given levels. The tests then check lookups by name and index, relative searches down
 * and up, predecessor maps, the level rule for one step, and a save and reload round trip. Names
 * sorts the found categories so the assertions ignore the order of results.
 */
using System.Collections.Generic;
using System.Linq;
using HierarchyGUI;
using Xunit;
using Allow = HierarchyGUI.Hierarchy.ParentLevelAllowanceType;

public class HierarchyTests
{
    static Hierarchy Load(string text) => new Hierarchy(Ui.Write("hierarchy.txt", text));
    static string[] Names(Hierarchy h, IEnumerable<int> indexes) => indexes.Select(h.Category).OrderBy(n => n).ToArray();

    [Fact]
    public void Queries_ByIndex_ByNames_AndWithPredecessors()
    {
        var h = Load(Ui.Categories);
        // Searching down from Science reaches Physics and Quantum physics. It does not reach
        // Physicists, which hangs only under Physics at the same level 2, under the rule a new
        // Hierarchy starts with.
        Assert.Equal(new[] { "Physics", "Quantum physics", "Science" }, Names(h, h.AllRelatives(h.Index("Science"), true)));
        // Name sets match without regard to case. Going up from Physicists reaches People at level
        // 1 and Articles at 0, but not Physics at its own level.
        Assert.Equal(new[] { "Articles", "People", "Physicists" }, Names(h, h.AllRelatives(new HashSet<string> { "physicists" }, false)));
        // The map gives each reached index the index it was reached from, and -1 for the start:
        // Quantum physics, then Science, then Articles, three entries.
        var path = h.AllRelativesAndPredecessors("Quantum physics", false);
        Assert.Equal(-1, path[h.Index("Quantum physics")]);
        Assert.Equal(h.Index("Quantum physics"), path[h.Index("Science")]);
        Assert.Equal(h.Index("Science"), path[h.Index("Articles")]);
        Assert.Equal(3, path.Count);
    }

    [Fact]
    public void UnknownNames_GiveNoRelatives()
    {
        var h = Load(Ui.Categories);
        Assert.Empty(h.AllRelatives(new HashSet<string> { "Nope" }, true));
        Assert.Empty(h.AllRelativesAndPredecessors("Nope", true));
    }

    [Fact]
    public void Predecessors_OfAnUnleveledCategory_AreItselfAlone()
    {
        var h = Load(Ui.Categories);
        // Stubs has no path to Articles, so its level is -1 and the map holds only itself.
        Assert.Equal(new Dictionary<int, int> { { h.Index("Stubs"), -1 } }, h.AllRelativesAndPredecessors("Stubs", true));
    }

    [Fact]
    public void Loading_TwoColumns_DerivesLevelsFromArticles()
    {
        // A parent before its own line, names in other cases, a path of two ways down, the trailing '|'.
        var h = Load("physics\tScience|articles|\nScience\tArticles|\nArticles\t\nLost\tNowhere|\n");
        // Physics gets level 1 because its line also names articles directly, the shorter way
        // down. Lost and Nowhere never reach Articles, and Nowhere, named only as a parent, still
        // gets an index.
        Assert.Equal(new[] { 0, 1, 1, -1, -1 }, new[] { "ARTICLES", "Science", "Physics", "Lost", "Nowhere" }.Select(h.Level));
        Assert.Equal(h.Index("Physics"), h.Index("physics"));
        Assert.Equal(2, h.Parents(h.Index("Physics")).Count);
    }

    [Fact]
    public void Loading_ThreeColumns_KeepsTheGivenLevels()
    {
        // Given levels are kept even where they skip, as with Science at 5 under Articles at 0, or
        // Loose at 3 with no parent.
        var h = Load("Articles\t0\t\nScience\t5\tArticles|\nLoose\t3\t\n");
        Assert.Equal(new[] { 0, 5, 3 }, new[] { "Articles", "Science", "Loose" }.Select(h.Level));
        Assert.Equal(new[] { "Articles" }, Names(h, h.Parents(h.Index("Science"))));
    }

    [Fact]
    public void ValidRelatives_FollowEachLevelRule_BothWays_AndSkipUnleveled()
    {
        // B has level 1, children C, D, E and U, and parents A, C, E and U. LowerOnly keeps
        // children with larger levels and parents with smaller ones, SameOrLower also admits the
        // equal level, and Any keeps more.
        var h = Load("A\t0\t\nB\t1\tA|C|E|U|\nC\t1\tB|\nD\t0\tB|\nE\t2\tB|\nU\t-1\tB|\n");
        var b = h.Index("B");
        var expected = new Dictionary<Allow, string[][]>
        {
            { Allow.LowerOnly, new[] { new[] { "E" }, new[] { "A" } } },
            { Allow.SameOrLower, new[] { new[] { "C", "E" }, new[] { "A", "C" } } },
            { Allow.Any, new[] { new[] { "C", "D", "E", "U" }, new[] { "A", "C", "E" } } },
        };
        foreach (var rule in expected)
        {
            h.ParentLevelAllowance = rule.Key;
            Assert.Equal(rule.Value[0], Names(h, h.ValidRelatives(b, true)));
            Assert.Equal(rule.Value[1], Names(h, h.ValidRelatives(b, false)));
            // A start with level -1 yields null rather than an empty set under every rule.
            Assert.Null(h.ValidRelatives(h.Index("U"), true));
        }
    }

    [Fact]
    public void Save_LoadsBackTheSameLevelsAndParents_WithoutUnleveledOrSelfReferences()
    {
        // The extra Science line adds Science itself and the unknown Orphans as its parents;
        // neither should survive the save.
        var h = Load(Ui.Categories + "Science\tScience|Orphans|\n");
        var path = Ui.Write("saved-hierarchy.txt", "");
        h.Save(path);
        var back = new Hierarchy(path);
        foreach (var name in new[] { "Articles", "Science", "Physics", "Quantum physics", "Physicists", "People" })
        {
            Assert.Equal(h.Level(name), back.Level(name));
            Assert.Equal(Names(h, h.Parents(h.Index(name))).Except(new[] { name, "Orphans" }), Names(back, back.Parents(back.Index(name))));
        }
        // Index gives -1 for names absent from the reloaded file, so the unleveled Stubs and
        // Orphans were not written.
        Assert.Equal(-1, back.Index("Stubs"));
        Assert.Equal(-1, back.Index("Orphans"));
    }
}
