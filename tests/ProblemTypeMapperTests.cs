/*
 * Checks TProblemTypePersistenceMapper, which stores TProblemType values as their capitalised
 * names. It covers writing into an FbParameter, reading a column value back, and IsEqual comparing
 * a value with a column value, including null, unknown text, out-of-range values and values of the
 * wrong type.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using PackageMidevikUnit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProblemTypeMapperTests
{
	private readonly TProblemTypePersistenceMapper mapper = new TProblemTypePersistenceMapper();

	/// <summary>
	/// Writes a value through ValueToParameter and returns what the parameter then holds.
	/// </summary>
	private object Written(object value)
	{
		var parameter = new FbParameter();
		mapper.ValueToParameter(value, parameter);
		return parameter.Value;
	}

	[Fact]
	public void EachMemberIsStoredAsItsNameAndReadBack()
	{
		var names = new[] { "Crash", "Problem", "Spec", "Question" };
		var members = new[] { TProblemType.crash, TProblemType.problem, TProblemType.spec, TProblemType.question };
		for (int i = 0; i < members.Length; i++)
		{
			Assert.Equal(names[i], Written(members[i]));
			Assert.Equal(members[i], mapper.ColumnToValue(names[i]));
			Assert.True(mapper.IsEqual(members[i], names[i]));
			// Compares with the next name, wrapping from Question back to Crash, so each mismatch
			// must give false.
			Assert.False(mapper.IsEqual(members[i], names[(i + 1) % names.Length]));
		}
	}

	[Fact]
	public void NullIsDBNullBothWays()
	{
		Assert.Equal(DBNull.Value, Written(null));
		Assert.Null(mapper.ColumnToValue(DBNull.Value));
		Assert.True(mapper.IsEqual(null, DBNull.Value));
		Assert.False(mapper.IsEqual(null, "Crash"));
	}

	[Fact]
	public void UnknownTextAndValuesFallToQuestion()
	{
		Assert.Equal(TProblemType.question, mapper.ColumnToValue("Feature"));
		Assert.Equal(TProblemType.question, mapper.ColumnToValue(""));
		Assert.Equal("Question", Written((TProblemType)9));
		// An out-of-range value is written as Question, yet it compares equal to DBNull and not to
		// Question.
		Assert.True(mapper.IsEqual((TProblemType)9, DBNull.Value));
		Assert.False(mapper.IsEqual((TProblemType)9, "Question"));
	}

	[Fact]
	public void EmptyStringIsStoredAsDBNull()
	{
		var parameter = new FbParameter();
		mapper.StringToParameter("", parameter);
		Assert.Equal(DBNull.Value, parameter.Value);
		mapper.StringToParameter("Spec", parameter);
		Assert.Equal("Spec", parameter.Value);
	}

	[Fact]
	public void ValuesOfAnotherTypeAreRefused()
	{
		Assert.Throws<ArgumentException>(() => Written("spec"));
		Assert.Throws<ArgumentException>(() => mapper.ColumnToValue(2));
	}
}
