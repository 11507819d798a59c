using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HierarchyGUI;

// Drives the real forms the way a user does: fills their controls, calls their handlers and
// answers the modal dialogs they open.
public abstract class Ui : IDisposable
{
    public const string Categories =
        "Articles\t\nScience\tArticles|\nPhysics\tScience|\nQuantum physics\tPhysics|Science|\n" +
        "Physicists\tPhysics|People|\nPeople\tArticles|\nStubs\t\n";
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    protected readonly List<string> Said = new List<string>();
    Timer answering;

    public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, Any).GetValue(o);
    public static object Call(object o, string method, params object[] args) => o.GetType().GetMethod(method, Any).Invoke(o, args);
    protected static void Click(Form f, string button) => Call(f, button + "_Click", null, EventArgs.Empty);
    protected static void Set(Form f, string control, string text) => Get<Control>(f, control).Text = text;
    protected static string Status(Form f) => Get<Label>(f, "lblStatus").Text;

    public static string Write(string name, string text)
    {
        var dir = Path.Combine(Path.GetTempPath(), "hierarchy-tests");
        Directory.CreateDirectory(dir);
        var path = Path.Combine(dir, name);
        File.WriteAllText(path, text);
        return path;
    }

    // The main window on a first run (no settings file) with the categories file entered.
    protected static frmHierarchy Main(string categories = Categories)
    {
        var f = new frmHierarchy();
        File.Delete(Get<string>(f, "sSettings"));
        f.Show();
        Set(f, "tbCategoriesAndParents", Write("categories.txt", categories));
        return f;
    }

    protected static FormGrid Grid() => Application.OpenForms.OfType<FormGrid>().LastOrDefault();

    protected static string[] Rows(FormGrid g) => Get<DataGridView>(g, "dataGrid").Rows.Cast<DataGridViewRow>()
        .Select(r => string.Join("\t", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();

    // Answers the next modal dialog: a message box is read into Said and closed, a file dialog
    // gets fileName typed in and its Open or Save button pressed.
    protected void Answer(string fileName = null)
    {
        var t = answering = new Timer { Interval = 100 };
        t.Tick += (s, e) =>
        {
            var d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
            if (d == null) return;
            t.Stop();
            var text = d.GetType().GetField("msgbox_text", Any)?.GetValue(d) as string;
            if (text != null) { Said.Add(text); d.Close(); return; }
            d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
            d.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        };
        t.Start();
    }

    public void Dispose()
    {
        answering?.Stop();
        foreach (var f in Application.OpenForms.Cast<Form>().Reverse().ToList()) f.Close();
    }
}
