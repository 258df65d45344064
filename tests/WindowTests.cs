/*
 * Drives the TWinForm window in-process with xUnit. Each test finds its DataGrids by name, reads
 * the bound rows through the grid's CurrencyManager, clicks main-menu items by their text and
 * raises protected Control methods by reflection. Only the Main test runs a real message loop. The
 * others call the shown window directly, so no loop is running while they work.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Borland.Eco.Windows.Forms;
using PackageMidevikUnit;
using WinForm;
using Xunit;

public class WindowTests
{
	public WindowTests()
	{
		// xUnit builds a new instance for each test, so every test starts with Active set to true;
		// only the Main test turns it off.
		WinFormDequeuer.Active = true;
	}

	private static TWinForm Open()
	{
		var form = new TWinForm();
		form.Show();
		return form;
	}

	private static DataGrid Grid(Control parent, string name)
	{
		return parent.Controls.Find(name, true).OfType<DataGrid>().Single();
	}

	private static CurrencyManager Rows(DataGrid grid)
	{
		// This is the same manager the grid binds through for this DataSource and DataMember pair,
		// so its Count, Position and Current match the rows the grid shows.
		return (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
	}

	private static void Click(Form form, string menu, string item)
	{
		// Single throws when no item or more than one item has the text, so the test fails here if
		// a menu entry is missing or duplicated.
		form.Menu.MenuItems.Cast<MenuItem>().Single(m => m.Text == menu).MenuItems.Cast<MenuItem>().Single(m => m.Text == item).PerformClick();
	}

	/// <summary>Raises a control's event as Windows Forms does, e.g. OnValidated when focus leaves it.</summary>
	private static void Raise(Control control, string method)
	{
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
	}

	private static Form DoubleClick(DataGrid grid, string formText)
	{
		Raise(grid, "OnDoubleClick");
		// Taking the last match skips earlier open windows that have the same caption.
		return Application.OpenForms.Cast<Form>().Last(f => f.Text == formText);
	}

	[Fact]
	public void MainShowsTheSavedTesters()
	{
		WinFormDequeuer.Active = false;
		int shown = -1;
		EventHandler idle = null;
		// Main blocks in its message loop until the window closes, so the grid is read from the
		// first Idle event. The handler unsubscribes first so that it runs only once.
		idle = (sender, e) =>
		{
			Application.Idle -= idle;
			Form window = Application.OpenForms.OfType<TWinForm>().Single();
			shown = Rows(Grid(window, "DataGrid1")).Count;
			window.Close();
		};
		Application.Idle += idle;
		WinMidevik.Units.WinMidevik.Main();
		Assert.True(WinFormDequeuer.Active);
		var space = new WinMidevikEcoSpace.TWinMidevikEcoSpace();
		space.Active = true;
		Assert.Equal(space.OclService.Evaluate("Tester.allInstances").Count, shown);
	}

	[Fact]
	public void NewTesterAddsACurrentRowThatUndoTakesAndRedoBrings()
	{
		using (TWinForm form = Open())
		{
			CurrencyManager rows = Rows(Grid(form, "DataGrid1"));
			int before = rows.Count;
			Click(form, "File", "New Tester");
			Assert.Equal(before + 1, rows.Count);
			// Position is zero-based, so with 3 rows before, the new row sits at index 3, the last
			// row.
			Assert.Equal(before, rows.Position);
			Assert.IsType<Tester>(rows.Current);
			Click(form, "Edit", "Undo");
			Assert.Equal(before, rows.Count);
			Click(form, "Edit", "Redo");
			Assert.Equal(before + 1, rows.Count);
		}
	}

	[Fact]
	public void SaveDatabaseWritesWhatANewWindowShows()
	{
		// A fresh GUID gives a name no earlier run saved, so Single in the second window matches
		// exactly this tester.
		string key = Guid.NewGuid().ToString("N");
		using (TWinForm form = Open())
		{
			Click(form, "File", "New Tester");
			DataGrid grid = Grid(form, "DataGrid1");
			grid[grid.CurrentRowIndex, 0] = key + "@example.org";
			grid[grid.CurrentRowIndex, 1] = key;
			Click(form, "File", "Save Database");
		}
		using (TWinForm form = Open())
		{
			Tester saved = Rows(Grid(form, "DataGrid1")).List.Cast<Tester>().Single(t => t.Name == key);
			Assert.Equal(key + "@example.org", saved.Email);
		}
	}

	[Fact]
	public void AutoFormsCreateLinkedObjectsAndOpenThem()
	{
		using (TWinForm form = Open())
		{
			Click(form, "File", "New Tester");
			DataGrid grid = Grid(form, "DataGrid1");
			var tester = (Tester)Rows(grid).Current;
			Form testerForm = DoubleClick(grid, "Tester");
			DataGrid reports = Grid(testerForm, "Reports");
			Rows(reports).AddNew();
			Assert.Single(tester.Reports);
			Assert.Same(tester, tester.Reports[0].Tester);

			Form reportForm = DoubleClick(reports, "Report");
			Assert.True(((TextBox)reportForm.Controls.Find("Age", true).Single()).ReadOnly);
			var summary = (TextBox)reportForm.Controls.Find("Summary", true).Single();
			summary.Text = "Crashes on save";
			// Only setting Text does not reach the object. The test expects Summary to be written
			// when OnValidated is raised, as it is when focus leaves the box.
			Raise(summary, "OnValidated");
			Assert.Equal("Crashes on save", tester.Reports[0].Summary);
			Rows(Grid(reportForm, "Developers")).AddNew();
			Assert.True(tester.Reports[0].Developers[0].Works.Contains(tester.Reports[0]));
			reportForm.Close();
			testerForm.Close();
		}
	}
}
