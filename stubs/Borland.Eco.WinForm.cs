// Stand-in for the model framework's Windows Forms parts (Borland.Eco.WinForm,
// Borland.Eco.Windows.Forms), which cannot be had: extenders that give menu items their actions
// and grids their auto forms, and the dequeuer that lets the window follow the space.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Borland.Eco.Handles;
using Borland.Eco.ObjectImplementation;
using Borland.Eco.Services;

namespace Borland.Eco.Windows.Forms
{
	/// <summary>While active, handles pass the space's changes on to the window's lists at once.</summary>
	public static class WinFormDequeuer
	{
		public static bool Active { get; set; }
	}
}

namespace Borland.Eco.WinForm
{
	using Borland.Eco.Windows.Forms;

	public enum EcoAction
	{
		UpdateDatabase,
		Undo,
		Redo
	}

	public enum ListAction
	{
		Add
	}

	/// <summary>Gives menu items an action on the space of its root handle.</summary>
	public class EcoActionExtender : Component
	{
		public ElementHandle RootHandle { get; set; }

		public void SetEcoAction(Component component, EcoAction action)
		{
			((MenuItem)component).Click += (sender, e) =>
			{
				EcoSpace space = RootHandle.Space;
				if (action == EcoAction.UpdateDatabase)
					// The program's own space class declares its save.
					space.GetType().GetMethod("UpdateDatabase", Type.EmptyTypes).Invoke(space, null);
				else if (action == EcoAction.Undo)
					((IUndoService)space.GetEcoService(typeof(IUndoService))).Undo();
				else
					((IUndoService)space.GetEcoService(typeof(IUndoService))).Redo();
			};
		}
	}

	/// <summary>Gives menu items an action on the list of an expression handle: Add creates an
	/// object of the handle's class and makes it current in the bound control.</summary>
	public class EcoListActionExtender : Component
	{
		private readonly Dictionary<Component, Control> bindingContexts = new Dictionary<Component, Control>();
		private readonly Dictionary<Component, ElementHandle> rootHandles = new Dictionary<Component, ElementHandle>();

		public void SetBindingContext(Component component, Control control) { bindingContexts[component] = control; }

		public void SetRootHandle(Component component, ElementHandle handle) { rootHandles[component] = handle; }

		public void SetEcoListAction(Component component, ListAction action)
		{
			((MenuItem)component).Click += (sender, e) =>
			{
				var handle = (ExpressionHandle)rootHandles[component];
				var factory = (IObjectFactoryService)handle.Space.GetEcoService(typeof(IObjectFactoryService));
				object created = factory.CreateNewObject(handle.ElementClass.Type);
				Control control;
				if (bindingContexts.TryGetValue(component, out control))
				{
					BindingManagerBase manager = control.BindingContext[handle];
					manager.Position = ((CurrencyManager)manager).List.IndexOf(created);
				}
			};
		}
	}

	/// <summary>A double-click on a grid opens the auto form of its current object.</summary>
	public class EcoAutoFormExtender : Component
	{
		public void SetEcoAutoForm(Control control, bool enabled)
		{
			if (!enabled)
				return;
			var grid = (DataGrid)control;
			EventHandler open = (sender, e) =>
			{
				var manager = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
				if (manager.Position >= 0 && manager.Position < manager.Count)
					new AutoForm(manager.Current).Show();
			};
			grid.DoubleClick += open;
			// A double-click on a cell reaches the cell's editing box rather than the grid.
			grid.ControlAdded += (sender, e) => e.Control.DoubleClick += open;
		}
	}

	public class EcoDragDropExtender : Component
	{
	}

	/// <summary>A form for one object: a box for each attribute (read-only where derived), and a
	/// grid for each multi-valued association end, whose new row creates a linked object.</summary>
	internal sealed class AutoForm : Form
	{
		internal AutoForm(object modelObject)
		{
			ObjectContent content = ObjectStore.ContentOf(modelObject);
			Text = content.Class.Name;
			Size = new Size(420, 480);
			var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
			var refresh = new List<Action>();
			foreach (ModelMember member in content.Class.Members)
			{
				if (!member.IsAttribute && !member.Multi)
					continue;
				panel.Controls.Add(new Label { Text = member.Name, AutoSize = true });
				if (member.IsAttribute)
				{
					var box = new TextBox { Name = member.Name, ReadOnly = member.Derived, Width = 260 };
					TypeConverter converter = TypeDescriptor.GetConverter(member.Type);
					ModelMember attribute = member;
					Action show = () => box.Text = converter.ConvertToString(content.get_MemberByIndex(attribute.Index));
					box.Validated += (sender, e) =>
					{
						try
						{
							object value = attribute.Type == typeof(string) ? box.Text : converter.ConvertFromString(box.Text);
							if (!Equals(value, content.get_MemberByIndex(attribute.Index)))
								content.set_MemberByIndex(attribute.Index, value);
						}
						catch (FormatException)
						{
						}
						show();
					};
					refresh.Add(() => { if (!box.Focused) show(); });
					show();
					panel.Controls.Add(box);
				}
				else
				{
					ModelMember end = member;
					var view = new ObjectListView(() => new ArrayList(content.List(end)), () => end.Target, () =>
					{
						object created = null;
						content.Store.Change(() =>
						{
							created = content.Store.CreateNewObject(end.Target.Type);
							((IList)content.Values[end.Index]).Add(created);
						});
						return created;
					});
					var grid = new DataGrid { Name = member.Name, Width = 260, Height = 120 };
					new EcoAutoFormExtender().SetEcoAutoForm(grid, true);
					grid.DataSource = view;
					refresh.Add(view.Refresh);
					panel.Controls.Add(grid);
				}
			}
			Controls.Add(panel);
			EventHandler changed = (sender, e) =>
			{
				if (WinFormDequeuer.Active)
					refresh.ForEach(action => action());
			};
			content.Store.Changed += changed;
			FormClosed += (sender, e) => content.Store.Changed -= changed;
		}
	}
}
