// Stand-in for the model framework's object implementation (Borland.Eco.ObjectImplementation),
// which cannot be had: the interfaces the model classes use, and the object store behind a space
// (contents, associations kept in step, derived members, dirty list, undo and redo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Borland.Eco.Handles;
using Borland.Eco.ObjectRepresentation;
using Borland.Eco.Services;
using Borland.Eco.Subscription;

namespace Borland.Eco.ObjectImplementation
{
	/// <summary>A model object whose members live in an IContent.</summary>
	public interface ILoopBack
	{
	}

	/// <summary>The member values of one model object, by member index.</summary>
	public interface IContent
	{
		object get_MemberByIndex(int index);
		void set_MemberByIndex(int index, object value);
		/// <summary>The new object is built: it joins the space.</summary>
		void LoopbackValid();
		/// <summary>Throws when the content already belongs to an object.</summary>
		void AssertLoopbackUnassigned();
		IObjectInstance AsIObject();
	}

	public interface IInternalObjectContentFactory
	{
		IContent CreateContent(ILoopBack loopback);
		void CreateContentFailed(IContent content, ILoopBack loopback);
	}

	/// <summary>Base of the typed list adapters: the untyped members pass on to the adapted list.</summary>
	public class ObjectListAdapter : ICollection
	{
		public ObjectListAdapter(IList source) { Adaptee = source; }
		public IList Adaptee { get; private set; }
		public int Count { get { return Adaptee.Count; } }
		public object SyncRoot { get { return Adaptee.SyncRoot; } }
		public bool IsSynchronized { get { return Adaptee.IsSynchronized; } }
		public void CopyTo(Array array, int index) { Adaptee.CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return Adaptee.GetEnumerator(); }
		public void Clear() { Adaptee.Clear(); }
		public void RemoveAt(int index) { Adaptee.RemoveAt(index); }
	}

	internal sealed class Subscriber : ISubscriber
	{
		private readonly Action action;
		internal Subscriber(Action action) { this.action = action; }
		public void Receive(object sender) { action(); }
	}

	internal sealed class ObjectContent : IContent, IObjectInstance, IFeatured, IProperties
	{
		internal readonly ObjectStore Store;
		internal readonly ModelClass Class;
		internal readonly object[] Values;
		private readonly bool[] valid;
		private readonly List<ISubscriber>[] subscribers;
		internal object Object;
		/// <summary>The database id; 0 while the object was never saved.</summary>
		internal int Id;
		internal bool Deleted;

		internal ObjectContent(ObjectStore store, ModelClass modelClass)
		{
			Store = store;
			Class = modelClass;
			int count = modelClass.Members.Count;
			Values = new object[count];
			valid = new bool[count];
			subscribers = new List<ISubscriber>[count];
			foreach (ModelMember member in modelClass.Members)
			{
				subscribers[member.Index] = new List<ISubscriber>();
				Values[member.Index] = member.Multi ? new AssociationList(this, member) : member.InitialValue;
			}
		}

		internal IList List(ModelMember end) { return ((AssociationList)Values[end.Index]).Items; }

		public object get_MemberByIndex(int index)
		{
			ModelMember member = Class.Members[index];
			if (member.Derived && !valid[index])
			{
				var reevaluate = new Subscriber(() => { valid[index] = false; Notify(index); });
				Values[index] = member.Derive.Invoke(Object, new object[] { reevaluate, reevaluate });
				valid[index] = true;
			}
			return Values[index];
		}

		public void set_MemberByIndex(int index, object value)
		{
			ModelMember member = Class.Members[index];
			if (member.Derived || member.Multi)
				throw new InvalidOperationException(member.Name + " cannot be set");
			Store.Change(() =>
			{
				if (member.IsAttribute)
					Store.SetValue(this, member, value);
				else
					Store.SetEnd(this, member, ObjectStore.ContentOf(value));
			});
		}

		/// <summary>Sets a value without recording it; subscribers to the member are told.</summary>
		internal void SetRaw(int index, object value)
		{
			Values[index] = value;
			Notify(index);
		}

		private void Notify(int index)
		{
			ISubscriber[] told = subscribers[index].ToArray();
			subscribers[index].Clear();
			foreach (ISubscriber subscriber in told)
				subscriber.Receive(this);
		}

		public void LoopbackValid() { Store.Created(this); }

		public void AssertLoopbackUnassigned()
		{
			if (Object != null)
				throw new InvalidOperationException("The content already belongs to an object");
		}

		public IObjectInstance AsIObject() { return this; }

		public IProperties Properties { get { return this; } }

		public IElement this[string name] { get { return new MemberElement(this, Class.Member(name).Index); } }

		private sealed class MemberElement : IElement
		{
			private readonly ObjectContent content;
			private readonly int index;
			internal MemberElement(ObjectContent content, int index) { this.content = content; this.index = index; }
			public void SubscribeToValue(ISubscriber subscriber) { content.subscribers[index].Add(subscriber); }
		}
	}

	/// <summary>The live list of a multi-valued association end; every change keeps the other end in step.</summary>
	internal sealed class AssociationList : IList
	{
		internal readonly ArrayList Items = new ArrayList();
		private readonly ObjectContent owner;
		private readonly ModelMember end;

		internal AssociationList(ObjectContent owner, ModelMember end) { this.owner = owner; this.end = end; }

		public int Add(object value)
		{
			if (!Items.Contains(value))
				Insert(Items.Count, value);
			return Items.IndexOf(value);
		}

		public void Insert(int index, object value)
		{
			owner.Store.Change(() => owner.Store.Link(owner, end, ObjectStore.ContentOf(value), index));
		}

		public void Remove(object value)
		{
			if (Items.Contains(value))
				owner.Store.Change(() => owner.Store.Unlink(owner, end, ObjectStore.ContentOf(value)));
		}

		public void RemoveAt(int index) { Remove(Items[index]); }

		public void Clear()
		{
			owner.Store.Change(() => { foreach (object item in Items.ToArray()) Remove(item); });
		}

		public object this[int index]
		{
			get { return Items[index]; }
			set { owner.Store.Change(() => { RemoveAt(index); Insert(index, value); }); }
		}

		public bool Contains(object value) { return Items.Contains(value); }
		public int IndexOf(object value) { return Items.IndexOf(value); }
		public bool IsReadOnly { get { return false; } }
		public bool IsFixedSize { get { return false; } }
		public int Count { get { return Items.Count; } }
		public object SyncRoot { get { return Items.SyncRoot; } }
		public bool IsSynchronized { get { return false; } }
		public void CopyTo(Array array, int index) { Items.CopyTo(array, index); }
		public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
	}

	/// <summary>The objects of one active space, and the services that work on them.</summary>
	internal sealed class ObjectStore : IInternalObjectContentFactory, IDirtyListService, IUndoService, IOclService, IObjectFactoryService
	{
		private sealed class Step
		{
			internal ObjectContent Content;
			internal Action Apply, Revert;
		}

		internal readonly EcoSpace Space;
		internal readonly TypeSystemService TypeSystem;
		internal readonly List<ObjectContent> Objects = new List<ObjectContent>();
		private readonly List<ObjectContent> dirty = new List<ObjectContent>();
		private readonly List<List<Step>> undo = new List<List<Step>>(), redo = new List<List<Step>>();
		private List<Step> block = new List<Step>();
		private int depth;
		/// <summary>While loading, changes are neither recorded nor dirty.</summary>
		internal bool Loading;
		/// <summary>Raised after every change, undo, redo, load and save.</summary>
		internal event EventHandler Changed;

		internal ObjectStore(EcoSpace space, TypeSystemService typeSystem)
		{
			Space = space;
			TypeSystem = typeSystem;
		}

		internal static ObjectContent ContentOf(object value)
		{
			return value == null ? null : (ObjectContent)((IObjectProvider)value).AsIObject();
		}

		/// <summary>Runs an action as one change: one undo step, and one notice when done.</summary>
		internal void Change(Action action)
		{
			depth++;
			try
			{
				action();
			}
			finally
			{
				if (--depth == 0)
				{
					if (block.Count > 0)
					{
						undo.Add(block);
						redo.Clear();
						block = new List<Step>();
					}
					OnChanged();
				}
			}
		}

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		private void Do(ObjectContent content, Action apply, Action revert)
		{
			apply();
			if (Loading)
				return;
			block.Add(new Step { Content = content, Apply = apply, Revert = revert });
			MarkDirty(content);
		}

		private void MarkDirty(ObjectContent content)
		{
			if (!dirty.Contains(content))
				dirty.Add(content);
		}

		internal void SetValue(ObjectContent content, ModelMember member, object value)
		{
			object old = content.Values[member.Index];
			Do(content, () => content.SetRaw(member.Index, value), () => content.SetRaw(member.Index, old));
		}

		internal void SetEnd(ObjectContent content, ModelMember end, ObjectContent target)
		{
			ObjectContent old = ContentOf(content.Values[end.Index]);
			if (old == target)
				return;
			if (old != null)
				Unlink(content, end, old);
			if (target != null)
				Link(content, end, target, -1);
		}

		/// <summary>Links two objects through an end and its opposite; a single-valued end lets go of
		/// what it held.</summary>
		internal void Link(ObjectContent content, ModelMember end, ObjectContent target, int index)
		{
			ModelMember opposite = end.Opposite;
			if (!opposite.Multi && target.Values[opposite.Index] != null)
				Unlink(target, opposite, ContentOf(target.Values[opposite.Index]));
			if (!end.Multi && content.Values[end.Index] != null)
				Unlink(content, end, ContentOf(content.Values[end.Index]));
			AddRaw(content, end, target, index);
			AddRaw(target, opposite, content, -1);
		}

		internal void Unlink(ObjectContent content, ModelMember end, ObjectContent target)
		{
			RemoveRaw(content, end, target);
			RemoveRaw(target, end.Opposite, content);
		}

		private void AddRaw(ObjectContent content, ModelMember end, ObjectContent target, int index)
		{
			if (!end.Multi)
			{
				Do(content, () => content.SetRaw(end.Index, target.Object), () => content.SetRaw(end.Index, null));
				return;
			}
			IList items = content.List(end);
			int at = index < 0 ? items.Count : index;
			Do(content, () => items.Insert(at, target.Object), () => items.RemoveAt(at));
		}

		private void RemoveRaw(ObjectContent content, ModelMember end, ObjectContent target)
		{
			if (!end.Multi)
			{
				Do(content, () => content.SetRaw(end.Index, null), () => content.SetRaw(end.Index, target.Object));
				return;
			}
			IList items = content.List(end);
			int at = items.IndexOf(target.Object);
			Do(content, () => items.RemoveAt(at), () => items.Insert(at, target.Object));
		}

		internal void Created(ObjectContent content)
		{
			Change(() => Do(content,
				() => { Objects.Add(content); content.Deleted = false; },
				() => { Objects.Remove(content); content.Deleted = true; }));
		}

		public IContent CreateContent(ILoopBack loopback)
		{
			return new ObjectContent(this, TypeSystem.GetClass(loopback.GetType())) { Object = loopback };
		}

		public void CreateContentFailed(IContent content, ILoopBack loopback)
		{
			var failed = (ObjectContent)content;
			Objects.Remove(failed);
			dirty.Remove(failed);
			block.RemoveAll(s => s.Content == failed);
			undo.RemoveAll(b => b.Exists(s => s.Content == failed));
			failed.Deleted = true;
		}

		/// <summary>Changed and deleted objects; a new object that was undone again is not among them.</summary>
		public IList<IObject> AllDirtyObjects()
		{
			return dirty.Where(c => !(c.Deleted && c.Id == 0)).Cast<IObject>().ToList();
		}

		internal void Saved(IEnumerable<ObjectContent> contents)
		{
			foreach (ObjectContent content in contents)
				dirty.Remove(content);
			OnChanged();
		}

		public void Undo() { Replay(undo, redo, true); }

		public void Redo() { Replay(redo, undo, false); }

		private void Replay(List<List<Step>> from, List<List<Step>> to, bool back)
		{
			if (from.Count == 0)
				return;
			List<Step> steps = from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			for (int i = 0; i < steps.Count; i++)
			{
				Step step = steps[back ? steps.Count - 1 - i : i];
				(back ? step.Revert : step.Apply)();
				MarkDirty(step.Content);
			}
			to.Add(steps);
			OnChanged();
		}

		/// <summary>
		/// Only an expression of the form Class.allInstances is evaluated here, and any other
		/// throws NotSupportedException, unlike ECO's OCL service, which evaluates general OCL
		/// expressions.
		/// </summary>
		public IList Evaluate(string expression)
		{
			Match match = Regex.Match(expression, @"^\s*(\w+)\.allInstances\s*$");
			if (!match.Success)
				throw new NotSupportedException("Only Class.allInstances is evaluated: " + expression);
			return AllInstances(TypeSystem.FindClass(match.Groups[1].Value));
		}

		internal ArrayList AllInstances(ModelClass modelClass)
		{
			return new ArrayList(Objects.Where(c => modelClass.Type.IsAssignableFrom(c.Class.Type)).Select(c => c.Object).ToList());
		}

		public object CreateNewObject(Type type)
		{
			object created = null;
			Change(() => created = Activator.CreateInstance(type, Space));
			return created;
		}
	}
}
