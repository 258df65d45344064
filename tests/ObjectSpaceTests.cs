/*
 * Exercises the object space in memory, without the database: class extents from allInstances,
 * initial and derived values, both-way association upkeep, the dirty list, undo and redo, and the
 * shared type system. xUnit builds a new instance of the class for each test, so each test gets
 * its own activated space. All reads a class's extent through the OCL service.
 */
using System;
using System.Linq;
using PackageMidevikUnit;
using WinMidevikEcoSpace;
using Xunit;

public class ObjectSpaceTests
{
	private readonly TWinMidevikEcoSpace space = new TWinMidevikEcoSpace();

	public ObjectSpaceTests()
	{
		space.Active = true;
	}

	/// <summary>
	/// Returns the class's instances, subclasses included, as an array that Contains and
	/// DoesNotContain can check.
	/// </summary>
	private object[] All(string className)
	{
		return space.OclService.Evaluate(className + ".allInstances").Cast<object>().ToArray();
	}

	[Fact]
	public void NewObjectsJoinTheirClassesInstances()
	{
		var tester = new Tester(space);
		var developer = new Developer(space);
		var report = new Report(space);
		Assert.Contains(tester, All("Tester"));
		// Developer instances are counted under Tester, but a plain Tester is not counted under
		// Developer.
		Assert.Contains(developer, All("Tester"));
		Assert.DoesNotContain(report, All("Tester"));
		Assert.Contains(report, All("Report"));
		Assert.DoesNotContain(tester, All("Developer"));
	}

	[Fact]
	public void NewReportHasItsInitialValues()
	{
		var report = new Report(space);
		Assert.InRange(report.ReportDate, DateTime.Now.AddMinutes(-1), DateTime.Now);
		Assert.Equal("Reported", report.Status);
		Assert.Equal(default(TProblemType), report.TypeOfProblem);
		Assert.Equal(default(DateTime), report.HandleDate);
		Assert.Null(report.Summary);
	}

	[Fact]
	public void AgeFollowsReportDate()
	{
		var report = new Report(space);
		Assert.Equal(0, report.Age);
		report.ReportDate = DateTime.Now.AddDays(-3);
		Assert.Equal(3, report.Age);
		// Age counts whole days, so a date 10.5 days back gives 10, not 11.
		report.ReportDate = DateTime.Now.AddDays(-10.5);
		Assert.Equal(10, report.Age);
	}

	[Fact]
	public void BothEndsOfEachAssociationStayInStep()
	{
		Tester first = new Tester(space), second = new Tester(space);
		var report = new Report(space);
		var developer = new Developer(space);
		first.Reports.Add(report);
		Assert.Same(first, report.Tester);
		// Setting the single-valued end moves the report, which also empties the old tester's list
		// on the other side.
		report.Tester = second;
		Assert.Empty(first.Reports);
		Assert.True(second.Reports.Contains(report));
		report.Developers.Add(developer);
		Assert.True(developer.Works.Contains(report));
		developer.Works.Remove(report);
		Assert.Empty(report.Developers);
		Assert.Empty(developer.Works);
	}

	[Fact]
	public void EveryChangeMakesItsObjectsDirty()
	{
		var tester = new Tester(space);
		var report = new Report(space);
		var dirty = space.DirtyListService.AllDirtyObjects();
		Assert.Contains(tester.AsIObject(), dirty);
		Assert.Contains(report.AsIObject(), dirty);
	}

	[Fact]
	public void UndoRevertsTheLatestChangeAndRedoAppliesIt()
	{
		var tester = new Tester(space);
		space.UndoService.Undo();
		Assert.DoesNotContain(tester, All("Tester"));
		space.UndoService.Redo();
		Assert.Contains(tester, All("Tester"));

		// Each assignment is its own change, so one undo restores the previous name and not the
		// original.
		tester.Name = "Ann";
		tester.Name = "Bob";
		space.UndoService.Undo();
		Assert.Equal("Ann", tester.Name);
		space.UndoService.Redo();
		Assert.Equal("Bob", tester.Name);

		var report = new Report(space);
		tester.Reports.Add(report);
		// Adding a link is one change that covers both ends, so one undo clears the tester's list
		// and the report's Tester together.
		space.UndoService.Undo();
		Assert.Null(report.Tester);
		Assert.Empty(tester.Reports);
		space.UndoService.Redo();
		Assert.Same(tester, report.Tester);
	}

	[Fact]
	public void AllSpacesShareOneTypeSystem()
	{
		// The static accessor and every new space return the same instance.
		Assert.Same(TWinMidevikEcoSpace.GetTypeSystemService(), space.TypeSystemService);
		Assert.Same(space.TypeSystemService, new TWinMidevikEcoSpace().TypeSystemService);
	}
}
