// Stand-in for the Delphi .NET runtime (Borland.Delphi), which cannot be had: only the members
// the program calls, written from its callers.
namespace Borland.Delphi
{
	/// <summary>Names the Delphi unit a type was declared in.</summary>
	[global::System.AttributeUsage(global::System.AttributeTargets.All)]
	public class TUnitNameAttribute : global::System.Attribute
	{
		public TUnitNameAttribute(string unitName) { UnitName = unitName; }
		public string UnitName { get; private set; }
	}

	namespace Units
	{
		/// <summary>The Delphi System unit; its class constructor is the unit's initialization.</summary>
		public sealed class System
		{
			/// <summary>
			/// Compares two strings ordinally and returns 0 when they are equal, a negative or a
			/// positive number otherwise; as in Delphi, a null string is the empty string.
			/// </summary>
			public static int __n5c13c701d68c16d38d30a747(string left, string right)
			{
				return string.CompareOrdinal(left ?? "", right ?? "");
			}

			/// <summary>The exception a constructor's catch caught last, kept before it is rethrown.</summary>
			public static global::System.Exception __n27183e02080b4dd4d85181a9;
		}
	}
}
