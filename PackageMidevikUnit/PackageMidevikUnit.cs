/*
 * Defines four problem kinds and maps them to and from a text column. ValueToParameter writes an
 * enum as its word, ColumnToValue reads a word back, and IsEqual compares a value with a stored
 * column. StringToParameter passes raw text through, except that it writes a database null when
 * the helper returns zero against an empty string. The Units class runs the Delphi System unit's
 * class constructor before its own empty Initialization.
 */
namespace PackageMidevikUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using System.Data;
	using Borland.Eco.Persistence;
	using Borland.Eco.Persistence.Default;
	using Borland.Eco.UmlCodeAttributes;
	
	[TUnitNameAttribute("PackageMidevikUnit")]
	public enum TProblemType : byte
	{
		crash = 0,
		
		problem = 1,
		
		spec = 2,
		
		question = 3,
	}
	
	[TUnitNameAttribute("PackageMidevikUnit")]
	public class TProblemTypePersistenceMapper : AbstractStringSingleColumnAttribute, ISingleColumnAttributemapping
	{
		internal const string strCrash = "Crash";
		
		internal const string strProblem = "Problem";
		
		internal const string strSpec = "Spec";
		
		internal const string strQuestion = "Question";
		
		/// <summary>
		/// The length argument is ignored. Eight characters fit the longest word, "Question", while
		/// "Crash", "Problem" and "Spec" need 5, 7 and 4.
		/// </summary>
		public string ColumnType(int length)
		{
			return "VARCHAR(8)";
		}
		
		public void ValueToParameter(object value, IDataParameter parameter)
		{
			this.EnsureType(value, typeof(PackageMidevikUnit.TProblemType));
			parameter.DbType = System.Data.DbType.StringFixedLength;
			// A null value becomes a database null. Otherwise the chain tests crash, problem and
			// spec in turn and writes "Question" for anything else. An out-of-range value such as
			// (TProblemType)7 is therefore saved as "Question".
			if ((value == null))
			{
				parameter.Value = System.DBNull.Value;
			}
			else
			{
				if ((value.Equals(PackageMidevikUnit.TProblemType.crash)))
				{
					parameter.Value = PackageMidevikUnit.TProblemTypePersistenceMapper.strCrash;
				}
				else
				{
					if ((value.Equals(PackageMidevikUnit.TProblemType.problem)))
					{
						parameter.Value = PackageMidevikUnit.TProblemTypePersistenceMapper.strProblem;
					}
					else
					{
						if ((value.Equals(PackageMidevikUnit.TProblemType.spec)))
						{
							parameter.Value = PackageMidevikUnit.TProblemTypePersistenceMapper.strSpec;
						}
						else
						{
							parameter.Value = PackageMidevikUnit.TProblemTypePersistenceMapper.strQuestion;
						}
					}
				}
			}
		}
		
		public void StringToParameter(string value, IDataParameter parameter)
		{
			// When the helper returns zero for the value against an empty string, the parameter
			// gets a database null instead of the text.
			if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(value, "") == 0))
			{
				parameter.Value = System.DBNull.Value;
			}
			else
			{
				parameter.Value = value;
			}
		}
		
		public override object ColumnToValue(object columnValue)
		{
			this.EnsureType(columnValue, typeof(string));
			// A database null reads back as null. Text that the helper does not match to Crash,
			// Problem or Spec falls through to question. So "Question" round-trips, and unknown
			// text also becomes question.
			if (((System.DBNull.Value)).Equals(columnValue))
			{
				return null;
			}
			else
			{
				if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(columnValue.ToString(), PackageMidevikUnit.TProblemTypePersistenceMapper.strCrash) == 0))
				{
					return PackageMidevikUnit.TProblemType.crash;
				}
				else
				{
					if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(columnValue.ToString(), PackageMidevikUnit.TProblemTypePersistenceMapper.strProblem) == 0))
					{
						return PackageMidevikUnit.TProblemType.problem;
					}
					else
					{
						if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(columnValue.ToString(), PackageMidevikUnit.TProblemTypePersistenceMapper.strSpec) == 0))
						{
							return PackageMidevikUnit.TProblemType.spec;
						}
						else
						{
							return PackageMidevikUnit.TProblemType.question;
						}
					}
				}
			}
		}
		
		public override bool IsEqual(object value, object columnValue)
		{
			// A null value matches only a database null column. Each of the four kinds compares
			// the column text with its word, and any other value matches only a database null.
			if ((value == null))
			{
				return columnValue.Equals(System.DBNull.Value);
			}
			else
			{
				if (value.Equals(PackageMidevikUnit.TProblemType.crash))
				{
					return Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(columnValue.ToString(), PackageMidevikUnit.TProblemTypePersistenceMapper.strCrash) == 0;
				}
				else
				{
					if (value.Equals(PackageMidevikUnit.TProblemType.problem))
					{
						return Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(columnValue.ToString(), PackageMidevikUnit.TProblemTypePersistenceMapper.strProblem) == 0;
					}
					else
					{
						if (value.Equals(PackageMidevikUnit.TProblemType.spec))
						{
							return Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(columnValue.ToString(), PackageMidevikUnit.TProblemTypePersistenceMapper.strSpec) == 0;
						}
						else
						{
							if (value.Equals(PackageMidevikUnit.TProblemType.question))
							{
								return Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(columnValue.ToString(), PackageMidevikUnit.TProblemTypePersistenceMapper.strQuestion) == 0;
							}
							else
							{
								return columnValue.Equals(System.DBNull.Value);
							}
						}
					}
				}
			}
		}
	}
	
	namespace Units
	{
		public sealed class PackageMidevikUnit
		{
			#region Initialization
			/// <summary>
			/// Initializes the Delphi System unit before this unit's own Initialization.
			/// </summary>
			static PackageMidevikUnit()
			{
				// Forces the Delphi System unit's static constructor to run before Initialization.
				// The runtime runs a class constructor at most once, so this does nothing if it
				// has already run.
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				Initialization();
			}
			#endregion
			
			public static void  Initialization()
			{
			}
		}
	}
}
