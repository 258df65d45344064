/*
 * Declares a typed list of testers, shaped like the developer and report lists. It lets callers
 * work with Tester elements without casting from the untyped collection interfaces it extends.
 */
namespace PackageMidevikUnit
{
	using Borland.Delphi;
	using Borland.Eco.UmlCodeAttributes;
	using System.ComponentModel;
	
	[TUnitNameAttribute("PackageMidevikUnit")]
	[Borland.Eco.UmlCodeAttributes.UmlCollectionAttribute(typeof(Tester))]
	public interface ITesterList : System.Collections.ICollection, System.Collections.IEnumerable
	{
		[BrowsableAttribute(false)]
		Tester this[int index]
		{
			get;
			set;
		}
		
		int Add(Tester value);
		
		bool Contains(Tester value);
		
		int IndexOf(Tester value);
		
		void Insert(int index, Tester value);
		
		void Remove(Tester value);
		
		void Clear();
		
		void RemoveAt(int index);
	}
}
