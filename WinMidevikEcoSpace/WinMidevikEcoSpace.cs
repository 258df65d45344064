/*
 * Declares the ECO space type the form uses, a DefaultEcoSpace whose model is the PackageMidevik
 * package named in its attribute. The Units class makes sure the runtime unit and both package
 * units have run their static constructors before this unit is used.
 */
namespace WinMidevikEcoSpace
{
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Eco.Handles;
	using Borland.Eco.Persistence;
	using Borland.Eco.UmlCodeAttributes;
	using PackageMidevikUnit;
	
	/// <summary>
	/// Marks this as the ECO space whose model is PackageMidevik.
	/// </summary>
	[EcoSpace]
	[TUnitName("WinMidevikEcoSpace")]
	[EcoSpacePackage(typeof(PackageMidevikUnit.PackageMidevik))]
	public partial class TWinMidevikEcoSpace: DefaultEcoSpace
	{
	}
	
	namespace Units
	{
		public sealed class WinMidevikEcoSpace
		{
			#region Initialization
			/// <summary>
			/// Runs the runtime unit first, then Package_1Unit, then PackageMidevikUnit.
			/// Initialization is empty, so nothing else happens here.
			/// </summary>
			static WinMidevikEcoSpace()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(global::Package_1Unit.Units.Package_1Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(global::PackageMidevikUnit.Units.PackageMidevikUnit).TypeHandle);
				Initialization();
			}
			#endregion
			
			public static void  Initialization()
			{
			}
			
			private static class Implementation
			{
				private static TWinMidevikEcoSpace TWinMidevikEcoSpace;
				
			}
		}
	}
}
