/*
 * Declares a typed list of developers over the untyped collection interfaces. DeveloperListAdapter
 * implements it by passing calls to a wrapped IList, so Add and IndexOf return positions in that
 * list.
 */
namespace PackageMidevikUnit
{
	using Borland.Delphi;
	using Borland.Eco.UmlCodeAttributes;
	using System.ComponentModel;
	
	[TUnitNameAttribute("PackageMidevikUnit")]
	[Borland.Eco.UmlCodeAttributes.UmlCollectionAttribute(typeof(Developer))]
	public interface IDeveloperList : System.Collections.ICollection, System.Collections.IEnumerable
	{
		[BrowsableAttribute(false)]
		Developer this[int index]
		{
			get;
			set;
		}
		
		int Add(Developer value);
		
		bool Contains(Developer value);
		
		int IndexOf(Developer value);
		
		void Insert(int index, Developer value);
		
		void Remove(Developer value);
		
		void Clear();
		
		void RemoveAt(int index);
	}
}
