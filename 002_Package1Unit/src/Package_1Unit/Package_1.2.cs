namespace Package_1Unit
{
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Eco.UmlCodeAttributes;
	
	[UmlElement("Package", Id="22A4FB15-C039-415B-A54B-4EBCE24BE75D")]
	[TUnitName("Package_1Unit")]
	public class Package_1
	{
	}
	
	namespace Units
	{
		public sealed class Package_1Unit
		{
			#region Initialization
			/// <summary>
			/// Initializes the Delphi System unit before this unit's own Initialization, because
			/// the type initializer alone does not order them.
			/// </summary>
			static Package_1Unit()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				Initialization();
			}
			#endregion
			
			public static void  Initialization()
			{
			}
			
			private static class Implementation
			{
				private static Package_1 Package_1;
				
			}
		}
	}
}
