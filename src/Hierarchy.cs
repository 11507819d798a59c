/*
 * Loads a category graph from a tab-separated file, gives each category a depth level by a
 * breadth-first walk from a top category, and answers queries for parents, children and transitive
 * relatives. The constructor fills two matching lookup tables, creating entries for unseen parents
 * so that each name gets an index equal to its insertion order. Levels, together with
 * ParentLevelAllowance, decide which neighbours ValidRelatives accepts. GetAllRelatives and
 * GetAllRelativesAndPredecessors expand outward from those neighbours one layer at a time. Save
 * writes the levelled categories back in the format the constructor reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace HierarchyGUI
{
    public class Hierarchy
    {
        /// <summary>
        /// Names are compared case-insensitively, as set in the constructor. CategoriesByIndex is
        /// the reverse map, and both must grow together so that index n always names the nth
        /// category added.
        /// </summary>
        public Dictionary<string, CategoryData> CategoriesByName;
        public Dictionary<int, string> CategoriesByIndex;
        public class CategoryData
        {
            public int Index;
            /// <summary>
            /// A level of -1 means the category has not been placed under the top category.
            /// </summary>
            public int Level;
            public HashSet<int> Parents = new HashSet<int>();
            public HashSet<int> Children = new HashSet<int>();

            public CategoryData(int index, int level = -1)
            {
                Index = index;
                Level = level;
            }
        }

        /// <summary>
        /// These lookups return -1, null or "" for unknown names or indexes rather than throwing.
        /// Children and Parents hand back the stored set itself, so changing it changes the graph.
        /// </summary>
        public int Level(string category) { CategoryData c; return CategoriesByName.TryGetValue(category, out c) ? c.Level : -1; }
        public int Level(int index) { string c; if (CategoriesByIndex.TryGetValue(index, out c)) { CategoryData r;  return CategoriesByName.TryGetValue(c, out r) ? r.Level : -1; } else { return -1; } }
        public HashSet<int> Children(int index) { string c; if (CategoriesByIndex.TryGetValue(index, out c)) { CategoryData r; return CategoriesByName.TryGetValue(c, out r) ? r.Children : null; } else { return null; } }
        public HashSet<int> Parents(int index) { string c; if (CategoriesByIndex.TryGetValue(index, out c)) { CategoryData r; return CategoriesByName.TryGetValue(c, out r) ? r.Parents : null; } else { return null; } }
        public int Index(string category) { CategoryData c; return CategoriesByName.TryGetValue(category, out c) ? c.Index : -1; }
        public string Category(int index) { string c; return CategoriesByIndex.TryGetValue(index, out c) ? c : ""; }

        public enum ParentLevelAllowanceType
        {
            LowerOnly,      // only allow indexes with a Level that is lower than the index of this item.
            SameOrLower,    // only allow indexes with a Level that is the same or lower than the index of this item.
            Any,            // allow any parent level, regardless of whether they are higher or lower in the hierarchy
        }
        /// <summary>
        /// Because this field is not initialized, it starts as LowerOnly, the enum member with
        /// value 0.
        /// </summary>
        public ParentLevelAllowanceType ParentLevelAllowance;
        /// <summary>
        /// A direction of true walks down through Children and false walks up through Parents. The
        /// result includes the starting index and blocks until the background task finishes.
        /// </summary>
        public HashSet<int> AllRelatives(int index, bool direction)
        {
            return AllRelativesTask(index, direction).Result;
        }

        /// <summary>
        /// Unknown names are skipped, and the relatives of every known name are merged into one
        /// set.
        /// </summary>
        public HashSet<int> AllRelatives(HashSet<string> categories, bool direction)
        {
            HashSet<int> indexes = new HashSet<int>();
            foreach (var category in categories)
            {
                var index = Index(category);
                if (index >= 0)
                {
                    indexes.UnionWith(AllRelativesTask(index, direction).Result);
                }
            }
            return indexes;
        }

        /// <summary>
        /// The result maps each reached index to the index it was first reached from, with the
        /// start mapped to -1. An unknown name gives an empty map.
        /// </summary>
        public Dictionary<int, int> AllRelativesAndPredecessors(string category, bool direction)
        {
            Dictionary<int, int> result = new Dictionary<int, int>();
            var index = Index(category);
            if (index >= 0)
            {
                result = AllRelativesAndPredecessorsTask(index, direction).Result;
            }
            return result;
        }

        /// <summary>
        /// If the file does not exist, the hierarchy stays empty. Each line reads as name, then
        /// optionally a level, then a pipe-separated list of parents.
        /// </summary>
        public Hierarchy(string categoryParentsPath)
        {
            CategoriesByName = new Dictionary<string, CategoryData>(StringComparer.OrdinalIgnoreCase);
            CategoriesByIndex = new Dictionary<int, string>();
            int index;
            if (File.Exists(categoryParentsPath))
            {
                using (var reader = new StreamReader(categoryParentsPath, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var columns = line.Split('\t');
                        var category = columns[0].Trim();
                        var level = -1;
                        // The level column is only read when the line has at least three columns.
                        // With two columns, the second column is the parent list.
                        if (columns.Length > 2)
                        {
                            int.TryParse(columns[1], out level);
                        }

                        // A name seen before keeps its index, and its level is filled in only if
                        // still unset. This covers a name first created as someone's parent, and
                        // it means the first non-negative level wins.
                        if (CategoriesByName.TryGetValue(category, out CategoryData catData))
                        {
                            index = catData.Index;
                            if (catData.Level < 0)
                            {
                                CategoriesByName[category].Level = level;
                            }
                        }
                        else
                        {
                            // Using Count as the new index keeps indexes dense from 0 to n-1,
                            // since both dictionaries gain one entry per new name.
                            index = CategoriesByName.Count;
                            CategoriesByName.Add(category, new CategoryData(index, level));
                            CategoriesByIndex.Add(index, category);
                        }

                        // The trailing '|' written by Save is trimmed here, so it does not produce
                        // an empty parent name. A line with no tab has no parents.
                        var parCategories = (columns.Length > 1 ? columns[columns.Length - 1] : "").TrimEnd('|').Split('|');
                        foreach (var parent in parCategories)
                        {
                            var parCategory = parent.Trim();
                            // Empty or whitespace-only pieces are ignored. For example,
                            // "A\t2\tB|C|" links A to parents B and C.
                            if (!string.IsNullOrWhiteSpace(parent))
                            {
                                int parIndex;
                                if (CategoriesByName.TryGetValue(parCategory, out catData))
                                {
                                    parIndex = catData.Index;
                                }
                                else
                                {
                                    // A parent not yet seen as a line of its own gets the next
                                    // index with level -1 until its own line or SetLevelsFromTop
                                    // sets it.
                                    parIndex = CategoriesByName.Count;
                                    CategoriesByName.Add(parCategory, new CategoryData(parIndex));
                                    CategoriesByIndex.Add(parIndex, parCategory);
                                }
                                CategoriesByName[category].Parents.Add(parIndex);     // store parents
                                CategoriesByName[parCategory].Children.Add(index);    // also store child categories in the parents
                            }
                        }
                    }
                }
                // If "Articles" exists but has no level after loading, all levels are recomputed
                // from it.
                int artIdx = Index("Articles");
                if (artIdx >= 0 && Level(artIdx) < 0)
                {
                    SetLevelsFromTop(CategoriesByIndex[artIdx]);
                }
            }
        }

        public HashSet<int> CategoriesOfLevel(int level) => new HashSet<int>(
            CategoriesByName.Where(c => c.Value.Level == level).Select(c => c.Value.Index));

        /// <summary>
        /// Resets every level, then assigns each category reachable through Children the number of
        /// steps on its shortest path from the top. For example, if Y is both a child of X (level
        /// 1) and a direct child of the top, Y gets 1. Unreachable categories stay at -1.
        /// </summary>
        public void SetLevelsFromTop(string topCategory)
        {
            foreach (var cat in CategoriesByName)
            {
                CategoriesByName[cat.Key].Level = -1;       // reset any existing levels first
            }

            HashSet<int> current = new HashSet<int>();
            int level = 0;
            // The reset has already run, so an unknown top category leaves every level at -1.
            if (Index(topCategory) < 0) return;
            HashSet<int> children = new HashSet<int>();
            current.Add(Index(topCategory));
            do
            {
                foreach (var c in current)
                {
                    if (Level(c) < 0)
                    {
                        CategoriesByName[CategoriesByIndex[c]].Level = level;
                    }
                    // Only unlevelled children join the next layer, which keeps cycles from
                    // looping forever.
                    foreach (var child in Children(c))
                    {
                        if (Level(child) < 0)
                            children.Add(child);
                    }
                }
                current = new HashSet<int>(children);
                children = new HashSet<int>();
                level++;
            } while (current.Count > 0);
        }
        /// <summary>
        /// Writes nothing unless some category has level 0.
        /// </summary>
        public void Save(string path)
        {
            // Find level 0 item
            var lvZero = CategoriesOfLevel(0).FirstOrDefault();
            if (Level(lvZero) == 0)
            {
                var indexes = AllRelativesTask(lvZero, direction: true).Result;

                using (var writer = new StreamWriter(path, append: false, Encoding.UTF8))
                {
                    foreach (var kvp in CategoriesByName)
                    {
                        // Unlevelled categories are not written. The line always has three
                        // columns, so the level is read back on load, and each parent keeps the
                        // trailing pipe the constructor trims.
                        if (kvp.Value.Level >= 0)
                        {
                            var line = kvp.Key + "\t" + kvp.Value.Level.ToString() + "\t";
                            var parents = Parents(kvp.Value.Index);
                            foreach (var p in parents)
                            {
                                // Parents without a level, and the category itself, are left out
                                // of the parent list.
                                if (Level(p) >= 0 && kvp.Key != Category(p))
                                {
                                    line += Category(p) + "|";       // add all valid parents, but not itself
                                }
                            }
                            writer.WriteLine(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the valid relatives of each index, skipping unlevelled ones, for which
        /// ValidRelatives returns null.
        /// </summary>
        private HashSet<int> ValidRelatives(HashSet<int> categories, bool direction)
        {
            HashSet<int> indexes = new HashSet<int>();
            foreach (var category in categories)
            {
                var result = ValidRelatives(category, direction);
                if (result != null)
                {
                    indexes.UnionWith(result);
                }
            }
            return indexes;
        }
        /// <summary>
        /// Throws if an index is unknown. The returned dictionary uses the default case-sensitive
        /// comparer.
        /// </summary>
        public Dictionary<string, CategoryData> ToCategories(HashSet<int> indexes)
        {
            var dict = new Dictionary<string, CategoryData>();
            foreach (var index in indexes)
            {
                var category = CategoriesByIndex[index];
                dict.Add(category, CategoriesByName[category]);
            }
            return dict;
        }

        /// <summary>
        /// Returns null for an unlevelled category. Otherwise it filters its direct neighbours by
        /// ParentLevelAllowance, where a larger level number means deeper. For example, at level 2
        /// under LowerOnly, the children must be at level 3 or more and the parents at level 0 or
        /// 1.
        /// </summary>
        public HashSet<int> ValidRelatives(int category, bool direction)
        {
            int level = Level(category);
            if (level >= 0)
            {
                switch (ParentLevelAllowance)
                {
                    case ParentLevelAllowanceType.LowerOnly:
                        return direction ?      // children have to be at a lower level than a category
                            new HashSet<int>(Children(category).Where(x => Level(x) > level)) :
                            new HashSet<int>(Parents(category).Where(x => Level(x) < level && Level(x) >= 0));  // Exclude categories that seem to be valid parents but haven't been categorized either...
                    case ParentLevelAllowanceType.SameOrLower:
                        return direction ?      // children can be at the same levels with a category
                            new HashSet<int>(Children(category).Where(x => Level(x) >= level)) :
                            new HashSet<int>(Parents(category).Where(x => Level(x) <= level && Level(x) >= 0));
                    // Any also admits children that have no level yet, while parents must still
                    // have a level.
                    default:   
                        return direction ?      // children can be any level with respect to a category
                            new HashSet<int>(Children(category)) :
                            new HashSet<int>(Parents(category).Where(x => Level(x) >= 0));
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Expands one layer per loop. Removing already collected indexes makes the loop end on
        /// cycles and shared descendants.
        /// </summary>
        private HashSet<int> GetAllRelatives(int index, bool direction)
        {
            HashSet<int> related = new HashSet<int>();
            HashSet<int> relatives = new HashSet<int>();
            relatives.Add(index);
            while (relatives.Count > 0)
            {
                related.UnionWith(relatives);
                relatives = ValidRelatives(relatives, direction);
                relatives.ExceptWith(related);
            }
            return related;
        }

        /// <summary>
        /// Breadth-first walk that records, for each index, the neighbour it was first reached
        /// from. checkedVals marks indexes as soon as they are queued, so each index enters next
        /// only once.
        /// </summary>
        private Dictionary<int, int> GetAllRelativesAndPredecessors(int index, bool direction)
        {
            Dictionary<int, int> predecessors = new Dictionary<int, int>();
            Dictionary<int, int> relatives = new Dictionary<int, int>();
            HashSet<int> checkedVals = new HashSet<int>();
            relatives.Add(index, -1);
            checkedVals.Add(index);
            while (relatives.Count > 0)
            {
                // Add to predecessors (future relatives) dictionary, unless it has been there before, in which case ignore
                foreach (var kvpRelatives in relatives)
                {
                    if (!predecessors.ContainsKey(kvpRelatives.Key))
                    {
                        predecessors.Add(kvpRelatives.Key, kvpRelatives.Value);
                    }
                }
                var next = new Dictionary<int, int>();
                foreach (var kvpRelatives in relatives)
                {
                    var vals = ValidRelatives(kvpRelatives.Key, direction);
                    // Unlevelled categories have no valid relatives and end their branch here.
                    if (vals == null) continue;
                    foreach (var val in vals)
                    {
                        if (!checkedVals.Contains(val))
                        {
                            checkedVals.Add(val);
                            next.Add(val, kvpRelatives.Key);
                        }
                    }
                }
                relatives = new Dictionary<int, int>(next);
            }
            return predecessors;
        }

        /// <summary>
        /// Runs the walk on a thread-pool thread. ConfigureAwait(false) avoids resuming on the
        /// caller's context, which the public methods need because they block on .Result.
        /// </summary>
        async Task<HashSet<int>> AllRelativesTask(int index, bool direction) => 
            await Task.Run(() => GetAllRelatives(index, direction)).ConfigureAwait(false);

        async Task<Dictionary<int, int>> AllRelativesAndPredecessorsTask(int index, bool direction) =>
            await Task.Run(() => GetAllRelativesAndPredecessors(index, direction)).ConfigureAwait(false);
    }
}
