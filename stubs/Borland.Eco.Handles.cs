// Stand-in for the model framework's spaces and handles (Borland.Eco.Handles), which cannot be
// had: an object space that activates against its persistence mapper, and the handles through which
// the window reaches it (an ExpressionHandle is a grid's list of objects, with a column per attribute).
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Borland.Eco.ObjectImplementation;
using Borland.Eco.ObjectRepresentation;
using Borland.Eco.Persistence;
using Borland.Eco.Services;
using Borland.Eco.Windows.Forms;

namespace Borland.Eco.Handles
{
	public abstract class EcoSpace : IEcoServiceProvider
	{
		private ITypeSystemService typeSystem;
		internal ObjectStore Store;
		/// <summary>Raised when the space is activated or deactivated, and after every change of its objects.</summary>
		internal event EventHandler Changed;

		/// <summary>Activating makes the object store and opens it; deactivating drops the objects.</summary>
		public bool Active
		{
			get { return Store != null; }
			set
			{
				if (value == Active)
					return;
				ObjectStore store = null;
				if (value)
				{
					store = new ObjectStore(this, TypeSystem);
					Open(store);
					store.Changed += OnChanged;
				}
				Store = store;
				OnChanged(this, EventArgs.Empty);
			}
		}

		private void OnChanged(object sender, EventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}

		internal TypeSystemService TypeSystem
		{
			get { return (TypeSystemService)(typeSystem ?? (typeSystem = GetTypeSystemProvider())); }
		}

		protected abstract ITypeSystemService GetTypeSystemProvider();

		internal virtual void Open(ObjectStore store)
		{
		}

		public virtual object GetEcoService(Type serviceType)
		{
			if (serviceType == typeof(ITypeSystemService))
				return TypeSystem;
			return Store != null && serviceType.IsInstanceOfType(Store) ? Store : null;
		}
	}

	public class DefaultEcoSpace : EcoSpace
	{
		/// <summary>Reads the model of an object space class from its package attributes.</summary>
		public static ITypeSystemService MakeTypeService(Type ecoSpaceType)
		{
			return new TypeSystemService(ecoSpaceType);
		}

		protected override ITypeSystemService GetTypeSystemProvider()
		{
			return MakeTypeService(GetType());
		}

		public PersistenceMapperBdp PersistenceMapper { get; set; }

		internal override void Open(ObjectStore store)
		{
			if (PersistenceMapper != null)
				PersistenceMapper.Load(store);
		}

		public override object GetEcoService(Type serviceType)
		{
			if (serviceType == typeof(IPersistenceService))
				return PersistenceMapper != null && Store != null ? new PersistenceService(PersistenceMapper, Store) : null;
			return base.GetEcoService(serviceType);
		}
	}

	public abstract class ElementHandle
	{
		/// <summary>Raised when the space behind the handle changes.</summary>
		internal event EventHandler Changed;

		internal abstract EcoSpace Space { get; }

		internal void OnChanged(object sender, EventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}
	}

	/// <summary>A handle that holds a space; EcoSpaceType names the space's class before there is one.</summary>
	public class RootHandle : ElementHandle
	{
		private EcoSpace ecoSpace;
		private TypeSystemService designTypeSystem;

		public Type EcoSpaceType { get; set; }

		public EcoSpace EcoSpace
		{
			get { return ecoSpace; }
			set
			{
				if (ecoSpace != null)
					ecoSpace.Changed -= OnChanged;
				ecoSpace = value;
				if (value != null)
					value.Changed += OnChanged;
				OnChanged(this, EventArgs.Empty);
			}
		}

		internal override EcoSpace Space { get { return ecoSpace; } }

		internal TypeSystemService TypeSystem
		{
			get
			{
				if (ecoSpace != null)
					return ecoSpace.TypeSystem;
				return designTypeSystem ?? (designTypeSystem = (TypeSystemService)DefaultEcoSpace.MakeTypeService(EcoSpaceType));
			}
		}
	}

	public class ReferenceHandle : RootHandle
	{
	}

	/// <summary>A handle that reaches its space through another handle.</summary>
	public abstract class RootedHandle : ElementHandle
	{
		private ElementHandle rootHandle;

		public ElementHandle RootHandle
		{
			get { return rootHandle; }
			set
			{
				if (rootHandle != null)
					rootHandle.Changed -= OnChanged;
				rootHandle = value;
				if (value != null)
					value.Changed += OnChanged;
				OnChanged(this, EventArgs.Empty);
			}
		}

		internal override EcoSpace Space { get { return rootHandle == null ? null : rootHandle.Space; } }

		internal RootHandle Root
		{
			get { return rootHandle as RootHandle ?? ((RootedHandle)rootHandle).Root; }
		}
	}

	/// <summary>The objects an expression gives, as a list source: while the window's dequeuer is
	/// active the list follows the space's changes.</summary>
	public class ExpressionHandle : RootedHandle, IListSource
	{
		private ObjectListView view;

		public string Expression { get; set; }

		/// <summary>The class of the expression's objects: "Class.allInstances" gives Class.</summary>
		internal ModelClass ElementClass
		{
			get { return Root.TypeSystem.FindClass(Regex.Match(Expression, @"^\s*(\w+)\.").Groups[1].Value); }
		}

		public bool ContainsListCollection { get { return false; } }

		public IList GetList()
		{
			if (view == null)
			{
				// Mono's DataGrid throws when the first row of an empty list becomes current unless it
				// shows a new row then; so the list allows one, creating an object of the handle's
				// class, while it is empty.
				view = new ObjectListView(() => Space != null && Space.Active ? Space.Store.Evaluate(Expression) : new ArrayList(), () => ElementClass,
					() => Space.Store.CreateNewObject(ElementClass.Type), true);
				Changed += (sender, e) =>
				{
					if (WinFormDequeuer.Active)
						view.Refresh();
				};
			}
			return view;
		}
	}

	/// <summary>A list of model objects for a grid: a column per attribute of the element class,
	/// editable but for derived members; AddNew, where given, creates an object (only while the list
	/// is empty, where so asked).</summary>
	internal sealed class ObjectListView : IBindingList, ITypedList
	{
		private readonly Func<IList> source;
		private readonly Func<ModelClass> elementClass;
		private readonly Func<object> addNew;
		private readonly bool newOnlyWhileEmpty;
		private IList items;

		internal ObjectListView(Func<IList> source, Func<ModelClass> elementClass, Func<object> addNew, bool newOnlyWhileEmpty = false)
		{
			this.source = source;
			this.elementClass = elementClass;
			this.addNew = addNew;
			this.newOnlyWhileEmpty = newOnlyWhileEmpty;
			items = source();
		}

		public event ListChangedEventHandler ListChanged;

		internal void Refresh()
		{
			items = source();
			if (ListChanged != null)
				ListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			return new PropertyDescriptorCollection(elementClass().Members.Where(m => m.IsAttribute).Select(m => (PropertyDescriptor)new MemberDescriptor(m)).ToArray());
		}

		public string GetListName(PropertyDescriptor[] listAccessors) { return elementClass().Name; }

		public object AddNew()
		{
			object created = addNew();
			Refresh();
			return created;
		}

		public bool AllowNew { get { return addNew != null && !(newOnlyWhileEmpty && items.Count > 0); } }
		public bool AllowEdit { get { return true; } }
		public bool AllowRemove { get { return false; } }
		public bool SupportsChangeNotification { get { return true; } }
		public bool SupportsSearching { get { return false; } }
		public bool SupportsSorting { get { return false; } }
		public bool IsSorted { get { return false; } }
		public PropertyDescriptor SortProperty { get { return null; } }
		public ListSortDirection SortDirection { get { return ListSortDirection.Ascending; } }
		public void AddIndex(PropertyDescriptor property) { }
		public void RemoveIndex(PropertyDescriptor property) { }
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { throw new NotSupportedException(); }
		public void RemoveSort() { throw new NotSupportedException(); }
		public int Find(PropertyDescriptor property, object key) { throw new NotSupportedException(); }

		public object this[int index] { get { return items[index]; } set { throw new NotSupportedException(); } }
		public int Count { get { return items.Count; } }
		public bool IsReadOnly { get { return true; } }
		public bool IsFixedSize { get { return true; } }
		public object SyncRoot { get { return this; } }
		public bool IsSynchronized { get { return false; } }
		public bool Contains(object value) { return items.Contains(value); }
		public int IndexOf(object value) { return items.IndexOf(value); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
		public void CopyTo(Array array, int index) { items.CopyTo(array, index); }
		public int Add(object value) { throw new NotSupportedException(); }
		public void Insert(int index, object value) { throw new NotSupportedException(); }
		public void Remove(object value) { throw new NotSupportedException(); }
		public void RemoveAt(int index) { throw new NotSupportedException(); }
		public void Clear() { throw new NotSupportedException(); }
	}

	/// <summary>One member of the model objects in a list, read and written through their content.</summary>
	internal sealed class MemberDescriptor : PropertyDescriptor
	{
		private readonly ModelMember member;

		internal MemberDescriptor(ModelMember member) : base(member.Name, null) { this.member = member; }

		public override Type ComponentType { get { return member.Owner.Type; } }
		public override Type PropertyType { get { return member.Type; } }
		public override bool IsReadOnly { get { return member.Derived; } }
		public override bool CanResetValue(object component) { return false; }
		public override void ResetValue(object component) { }
		public override bool ShouldSerializeValue(object component) { return false; }

		public override object GetValue(object component)
		{
			return ObjectStore.ContentOf(component).get_MemberByIndex(member.Index);
		}

		public override void SetValue(object component, object value)
		{
			ObjectContent content = ObjectStore.ContentOf(component);
			if (!Equals(content.get_MemberByIndex(member.Index), value))
				content.set_MemberByIndex(member.Index, value);
		}
	}
}
