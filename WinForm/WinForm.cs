/*
 * Builds the main window: a data grid that lists every Tester object through an expression handle
 * rooted in rhRoot, with File and Edit menus wired to ECO actions that add a Tester, save the
 * database, undo and redo. The constructor creates and activates the ECO space after the designer
 * setup has run.
 */
namespace WinForm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	using Borland.Delphi;
	using Borland.Eco.Handles;
	using Borland.Eco.WinForm;
	using WinMidevikEcoSpace;
	
	[TUnitName("WinForm")]
	public class TWinForm: Form
	{
		private Container Components;
		private ReferenceHandle rhRoot;
		private EcoActionExtender EcoGlobalActions;
		private EcoAutoFormExtender EcoAutoForms;
		private EcoListActionExtender EcoListActions;
		private EcoDragDropExtender EcoDragDrop;
		private ExpressionHandle ehTesters;
		private DataGrid DataGrid1;
		private MainMenu MainMenu1;
		private MenuItem MenuItem1;
		private MenuItem MenuItem2;
		private MenuItem MenuItem4;
		private MenuItem MenuItem3;
		private MenuItem MenuItem5;
		private MenuItem MenuItem6;
		private TWinMidevikEcoSpace FEcoSpace;
		/// <summary>
		/// The ehTesters handle and every global action hang off rhRoot, so the grid and menus are
		/// all bound once the constructor gives rhRoot its EcoSpace.
		/// </summary>
		private void  InitializeComponent()
		{
			this.rhRoot = new Borland.Eco.Handles.ReferenceHandle();
			this.EcoGlobalActions = new Borland.Eco.WinForm.EcoActionExtender();
			this.MenuItem4 = new System.Windows.Forms.MenuItem();
			this.MenuItem5 = new System.Windows.Forms.MenuItem();
			this.MenuItem6 = new System.Windows.Forms.MenuItem();
			this.EcoAutoForms = new Borland.Eco.WinForm.EcoAutoFormExtender();
			this.DataGrid1 = new System.Windows.Forms.DataGrid();
			this.ehTesters = new Borland.Eco.Handles.ExpressionHandle();
			this.EcoListActions = new Borland.Eco.WinForm.EcoListActionExtender();
			this.MenuItem2 = new System.Windows.Forms.MenuItem();
			this.EcoDragDrop = new Borland.Eco.WinForm.EcoDragDropExtender();
			this.MainMenu1 = new System.Windows.Forms.MainMenu();
			this.MenuItem1 = new System.Windows.Forms.MenuItem();
			this.MenuItem3 = new System.Windows.Forms.MenuItem();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).BeginInit();
			this.SuspendLayout();
			this.rhRoot.EcoSpaceType = typeof(TWinMidevikEcoSpace);
			this.EcoGlobalActions.RootHandle = this.rhRoot;
			this.MenuItem4.Index = 1;
			this.MenuItem4.Text = "Save Database";
			this.EcoGlobalActions.SetEcoAction(this.MenuItem4, Borland.Eco.WinForm.EcoAction.UpdateDatabase);
			this.MenuItem5.Index = 0;
			this.MenuItem5.Text = "Undo";
			this.EcoGlobalActions.SetEcoAction(this.MenuItem5, Borland.Eco.WinForm.EcoAction.Undo);
			this.MenuItem6.Index = 1;
			this.MenuItem6.Text = "Redo";
			this.EcoGlobalActions.SetEcoAction(this.MenuItem6, Borland.Eco.WinForm.EcoAction.Redo);
			this.DataGrid1.DataMember = "";
			this.DataGrid1.DataSource = this.ehTesters;
			this.EcoAutoForms.SetEcoAutoForm(this.DataGrid1, true);
			this.DataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.DataGrid1.Location = new System.Drawing.Point(8, 8);
			this.DataGrid1.Name = "DataGrid1";
			this.DataGrid1.Size = new System.Drawing.Size(240, 160);
			this.DataGrid1.TabIndex = 0;
			this.ehTesters.Expression = "Tester.allInstances";
			this.ehTesters.RootHandle = this.rhRoot;
			this.MenuItem2.Index = 0;
			this.EcoListActions.SetBindingContext(this.MenuItem2, this.DataGrid1);
			this.EcoListActions.SetEcoListAction(this.MenuItem2, Borland.Eco.WinForm.ListAction.Add);
			this.EcoListActions.SetRootHandle(this.MenuItem2, this.ehTesters);
			this.MenuItem2.Text = "New Tester";
			this.MainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItem1,
				this.MenuItem3});
			this.MenuItem1.Index = 0;
			this.MenuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItem2,
				this.MenuItem4});
			this.MenuItem1.Text = "File";
			this.MenuItem3.Index = 1;
			this.MenuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItem5,
				this.MenuItem6});
			this.MenuItem3.Text = "Edit";
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 178);
			this.Controls.Add(this.DataGrid1);
			this.Menu = this.MainMenu1;
			this.Name = "TWinForm";
			this.Text = "TWinForm";
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).EndInit();
			this.ResumeLayout(false);
		}
		
		protected override void  Dispose(bool Disposing)
		{
			if (Disposing && Components != null)
				Components.Dispose();
			base.Dispose(Disposing);
		}
		
		public TWinForm()
		{
			this.InitializeComponent();
			// The ECO space is created after InitializeComponent because rhRoot must already exist
			// to receive it. It is activated only once rhRoot holds it.
			this.FEcoSpace = new TWinMidevikEcoSpace();
			this.rhRoot.EcoSpace = FEcoSpace;
			FEcoSpace.Active = true;
		}
		
		static TWinForm()
		{
			// Runs the unit class's static constructor, which loads the runtime, ECO space and
			// package units this form uses.
			RuntimeHelpers.RunClassConstructor(typeof(global::WinForm.Units.WinForm).TypeHandle);
		}
		
		[Browsable(false)]
		public TWinMidevikEcoSpace EcoSpace
		{
			get
			{
				return this.FEcoSpace;
			}
		}
	}
	
	namespace Units
	{
		public sealed class WinForm
		{
			#region Initialization
			
			static WinForm()
			{
				RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(global::WinMidevikEcoSpace.Units.WinMidevikEcoSpace).TypeHandle);
				RuntimeHelpers.RunClassConstructor(typeof(global::Package_1Unit.Units.Package_1Unit).TypeHandle);
				Initialization();
			}
			#endregion
			
			public static void  Initialization()
			{
			}
			
			private static class Implementation
			{
				private static TWinForm TWinForm;
				
			}
		}
	}
}
