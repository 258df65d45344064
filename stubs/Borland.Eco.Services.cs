// Stand-in for the model framework's services (Borland.Eco.Services), which cannot be had: the
// service interfaces the program names, and the type system read from the model's attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Borland.Eco.ObjectRepresentation;
using Borland.Eco.UmlCodeAttributes;

namespace Borland.Eco.Services
{
	public interface ITypeSystemService
	{
	}

	public interface IPersistenceService
	{
		/// <summary>Writes the given objects to the database in one transaction.</summary>
		void UpdateDatabaseWithList(IList<IObject> objects);
	}

	public interface IDirtyListService
	{
		/// <summary>Every object changed since it was loaded or last saved.</summary>
		IList<IObject> AllDirtyObjects();
	}

	public interface IUndoService
	{
		/// <summary>Reverts the latest change.</summary>
		void Undo();

		/// <summary>Applies again the latest change that was undone.</summary>
		void Redo();
	}

	public interface IOclService
	{
		/// <summary>Evaluates an expression; the form "Class.allInstances" lists the objects of the
		/// class and its subclasses.</summary>
		IList Evaluate(string expression);
	}

	public interface IObjectFactoryService
	{
		/// <summary>Creates an object of a model class through its own constructor, as one change.</summary>
		object CreateNewObject(Type type);
	}

	public interface IVariableFactoryService
	{
	}

	/// <summary>The model: the classes that an object space's package attributes name.</summary>
	internal sealed class TypeSystemService : ITypeSystemService
	{
		internal readonly List<ModelClass> Classes = new List<ModelClass>();

		internal TypeSystemService(Type ecoSpaceType)
		{
			foreach (EcoSpacePackageAttribute package in ecoSpaceType.GetCustomAttributes(typeof(EcoSpacePackageAttribute), true))
				foreach (UmlMetaAttributeAttribute owned in package.Package.GetCustomAttributes(typeof(UmlMetaAttributeAttribute), false))
					if (owned.Name == "ownedElement")
						GetClass((Type)owned.Value);
			var ends = Classes.SelectMany(c => c.Members).Where(m => m.Association != null).Distinct().ToList();
			foreach (ModelMember end in ends)
				end.Opposite = ends.Single(o => o.Association == end.Association && o != end);
		}

		internal ModelClass GetClass(Type type)
		{
			ModelClass found = Classes.FirstOrDefault(c => c.Type == type);
			if (found == null)
			{
				found = new ModelClass(type, type.BaseType == typeof(object) ? null : GetClass(type.BaseType));
				Classes.Add(found);
			}
			return found;
		}

		internal ModelClass FindClass(string name)
		{
			ModelClass found = Classes.FirstOrDefault(c => c.Name == name);
			if (found == null)
				throw new ArgumentException("The model has no class " + name);
			return found;
		}
	}

	internal sealed class ModelClass
	{
		internal readonly Type Type;
		/// <summary>Inherited members first; a member's Index is its place in this list.</summary>
		internal readonly List<ModelMember> Members;

		internal ModelClass(Type type, ModelClass super)
		{
			Type = type;
			Members = super == null ? new List<ModelMember>() : new List<ModelMember>(super.Members);
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				var element = (UmlElementAttribute)Attribute.GetCustomAttribute(property, typeof(UmlElementAttribute));
				if (element != null && element.Index >= 0)
					Members.Add(new ModelMember(this, property, element));
			}
			Members.Sort((a, b) => a.Index.CompareTo(b.Index));
		}

		internal string Name { get { return Type.Name; } }

		internal ModelMember Member(string name)
		{
			return Members.First(m => m.Name == name);
		}
	}

	internal sealed class ModelMember
	{
		internal readonly ModelClass Owner;
		internal readonly string Name;
		internal readonly int Index;
		internal readonly Type Type;
		internal readonly bool Derived;
		internal readonly bool Persistent;
		internal readonly MethodInfo Derive;
		internal readonly object InitialValue;
		/// <summary>For an association end: the association's marker class, and whether the end holds many.</summary>
		internal readonly Type Association;
		internal readonly bool Multi;
		internal ModelMember Opposite;

		internal ModelMember(ModelClass owner, PropertyInfo property, UmlElementAttribute element)
		{
			Owner = owner;
			Name = property.Name;
			Index = element.Index;
			Type = property.PropertyType;
			var tags = property.GetCustomAttributes(typeof(UmlTaggedValueAttribute), false).Cast<UmlTaggedValueAttribute>().ToList();
			Derived = tags.Any(t => t.Tag == "derived" && t.Value == "True");
			Persistent = !tags.Any(t => t.Tag == "persistence" && t.Value == "transient");
			if (Derived)
				Derive = owner.Type.GetMethod(Name + "DeriveAndSubscribe");
			InitialValue = Type.IsValueType ? Activator.CreateInstance(Type) : null;
			foreach (UmlMetaAttributeAttribute meta in property.GetCustomAttributes(typeof(UmlMetaAttributeAttribute), false))
			{
				if (meta.Name == "initialValue")
					InitialValue = TypeDescriptor.GetConverter(Type).ConvertFromInvariantString(meta.Value.ToString());
				else if (meta.Name == "association")
					Association = (Type)meta.Value;
				else if (meta.Name == "multiplicity")
					Multi = meta.Value.ToString().EndsWith("*");
			}
		}

		/// <summary>The class at the other side of an association end.</summary>
		internal ModelClass Target { get { return Opposite.Owner; } }

		internal bool IsAttribute { get { return Association == null; } }
	}
}
