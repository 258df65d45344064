// Stand-in for the model framework's code attributes (Borland.Eco.UmlCodeAttributes), which cannot
// be had. The stand-in type system (Borland.Eco.Services.TypeSystemService) reads the model from them.
using System;

namespace Borland.Eco.UmlCodeAttributes
{
	/// <summary>Marks a UML element: its kind ("Package", "Association", "AssociationEnd", or an
	/// attribute or class when none is given), its Id and, for a member, its member index.</summary>
	[AttributeUsage(AttributeTargets.All)]
	public class UmlElementAttribute : Attribute
	{
		public UmlElementAttribute() : this("") { }
		public UmlElementAttribute(string kind) { Kind = kind; Index = -1; }
		public string Kind { get; private set; }
		public string Id { get; set; }
		public int Index { get; set; }
	}

	/// <summary>A UML meta attribute of an element: ownedElement, association, multiplicity, initialValue.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class UmlMetaAttributeAttribute : Attribute
	{
		public UmlMetaAttributeAttribute(string name, object value) { Name = name; Value = value; }
		public string Name { get; private set; }
		public object Value { get; private set; }
		/// <summary>For "association", the index of this end in its association.</summary>
		public int Index { get; set; }
	}

	/// <summary>A tagged value of an element, such as derived=True or persistence=transient.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class UmlTaggedValueAttribute : Attribute
	{
		public UmlTaggedValueAttribute(string tag, string value) { Tag = tag; Value = value; }
		public string Tag { get; private set; }
		public string Value { get; private set; }
	}

	/// <summary>Marks a typed list interface with the class of its elements.</summary>
	[AttributeUsage(AttributeTargets.Interface)]
	public class UmlCollectionAttribute : Attribute
	{
		public UmlCollectionAttribute(Type elementType) { ElementType = elementType; }
		public Type ElementType { get; private set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public class EcoCodeGenVersionAttribute : Attribute
	{
		public EcoCodeGenVersionAttribute(string version) { Version = version; }
		public string Version { get; private set; }
	}

	/// <summary>Marks a class as an object space.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class EcoSpaceAttribute : Attribute
	{
	}

	/// <summary>Names a package class whose classes make up the object space's model.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class EcoSpacePackageAttribute : Attribute
	{
		public EcoSpacePackageAttribute(Type package) { Package = package; }
		public Type Package { get; private set; }
	}
}
