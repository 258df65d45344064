/*
 * Program entry point. The unit class constructors are forced in a fixed order before Main runs.
 * Main turns on WinFormDequeuer and then runs the main TWinForm until it closes.
 */
namespace WinMidevik
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using Borland.Eco.Windows.Forms;
	using WinForm;
	
	namespace Units
	{
		public sealed class WinMidevik
		{
			#region Initialization
			static WinMidevik()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(global::Package_1Unit.Units.Package_1Unit).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(global::WinMidevikEcoSpace.Units.WinMidevikEcoSpace).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(global::WinForm.Units.WinForm).TypeHandle);
			}
			#endregion

			/// <summary>
			/// Windows Forms needs a single-threaded apartment on the UI thread.
			/// </summary>
			[STAThread]
			public static void  Main()
			{
				// Set before Application.Run starts the form's message loop.
				WinFormDequeuer.Active = true;
				Application.Run(new global::WinForm.TWinForm());
			}

		}
	}
}
