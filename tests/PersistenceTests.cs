/*
 * Round-trips objects through the Firebird database: one space saves with UpdateDatabase, and a
 * fresh space reads the rows back through OCL. Column checks stored values directly over its own
 * connection. Each test tags its objects with a new GUID, so rows left by earlier runs never
 * match, and Find's SingleOrDefault throws if more than one object matches.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using PackageMidevikUnit;
using WinMidevikEcoSpace;
using Xunit;

public class PersistenceTests
{
	private static TWinMidevikEcoSpace NewSpace()
	{
		var space = new TWinMidevikEcoSpace();
		space.Active = true;
		return space;
	}

	private static T Find<T>(TWinMidevikEcoSpace space, Func<T, bool> match)
	{
		return space.OclService.Evaluate(typeof(T).Name + ".allInstances").Cast<object>().OfType<T>().SingleOrDefault(match);
	}

	private static object Column(string sql, string key)
	{
		using (var connection = new FbConnection(@"DataSource=localhost;Database=C:\Data\MIDEVIK.gdb;User=sysdba;Password=masterkey"))
		{
			connection.Open();
			var command = new FbCommand(sql, connection);
			command.Parameters.Add(new FbParameter("@key", key));
			return command.ExecuteScalar();
		}
	}

	[Fact]
	public void SavedObjectsAndLinksAreReadBackByANewSpace()
	{
		string key = Guid.NewGuid().ToString("N");
		var space = NewSpace();
		var tester = new Tester(space) { Name = "T" + key, Email = key + "@example.org" };
		var developer = new Developer(space) { Name = "D" + key };
		var report = new Report(space) { Summary = key, TypeOfProblem = TProblemType.spec, Priority = "High", HandleDate = new DateTime(2026, 5, 4) };
		var other = new Report(space) { Summary = "other" + key };
		tester.Reports.Add(report);
		developer.Reports.Add(other);
		report.Developers.Add(developer);
		other.Developers.Add(developer);
		space.UpdateDatabase();
		// A successful save leaves nothing dirty.
		Assert.Empty(space.DirtyListService.AllDirtyObjects());

		var loaded = NewSpace();
		Tester tester2 = Find<Tester>(loaded, t => t.Name == "T" + key);
		Developer developer2 = Find<Developer>(loaded, d => d.Name == "D" + key);
		Report report2 = Find<Report>(loaded, r => r.Summary == key);
		Assert.Equal(key + "@example.org", tester2.Email);
		Assert.Equal(TProblemType.spec, report2.TypeOfProblem);
		Assert.Equal("Reported", report2.Status);
		Assert.Equal("High", report2.Priority);
		// The report date is compared to within one millisecond rather than exactly.
		Assert.Equal(report.ReportDate, report2.ReportDate, TimeSpan.FromMilliseconds(1));
		Assert.Equal(new DateTime(2026, 5, 4), report2.HandleDate);
		Assert.Same(tester2, report2.Tester);
		// The other report was added to the developer's Reports, which sets its Tester end, so the
		// loaded developer is read back as that report's tester.
		Assert.Same(developer2, Find<Report>(loaded, r => r.Summary == "other" + key).Tester);
		Assert.Equal(2, developer2.Works.Count);
		Assert.True(report2.Developers.Contains(developer2));
		Assert.Empty(loaded.DirtyListService.AllDirtyObjects());
		// The enum value is stored in the column as its capitalised name, the form
		// TProblemTypePersistenceMapper writes.
		Assert.Equal("Spec", Column("SELECT TYPEOFPROBLEM FROM REPORT WHERE SUMMARY = @key", key));
	}

	[Fact]
	public void ChangesUnlinksAndUndoneCreationsAreSaved()
	{
		string key = Guid.NewGuid().ToString("N");
		var space = NewSpace();
		var tester = new Tester(space) { Name = key };
		var report = new Report(space) { Summary = key };
		var developer = new Developer(space);
		report.Developers.Add(developer);
		space.UpdateDatabase();
		tester.Email = "changed";
		report.Developers.Remove(developer);
		space.UpdateDatabase();

		var loaded = NewSpace();
		Assert.Equal("changed", Find<Tester>(loaded, t => t.Name == key).Email);
		Assert.Empty(Find<Report>(loaded, r => r.Summary == key).Developers);

		// Creation and the name set in the initializer are two changes, so the two undos revert
		// both after the object was saved. The next save must then remove its row, leaving the
		// count at zero.
		new Tester(space) { Name = "undone" + key };
		space.UpdateDatabase();
		space.UndoService.Undo();
		space.UndoService.Undo();
		space.UpdateDatabase();
		Assert.Equal(0, Convert.ToInt32(Column("SELECT COUNT(*) FROM TESTER WHERE NAME = @key", "undone" + key)));
	}
}
