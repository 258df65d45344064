/*
 * Declares a typed list of reports. Developer.Works returns it through Report.ReportListAdapter,
 * so Add, Remove and the indexer act on the stored association list.
 */
namespace PackageMidevikUnit
{
	using Borland.Delphi;
	using Borland.Eco.UmlCodeAttributes;
	using System.ComponentModel;
	
	[Borland.Eco.UmlCodeAttributes.UmlCollectionAttribute(typeof(Report))]
	[TUnitNameAttribute("PackageMidevikUnit")]
	public interface IReportList : System.Collections.ICollection, System.Collections.IEnumerable
	{
		[BrowsableAttribute(false)]
		Report this[int index]
		{
			get;
			set;
		}
		
		int Add(Report value);
		
		bool Contains(Report value);
		
		int IndexOf(Report value);
		
		void Insert(int index, Report value);
		
		void Remove(Report value);
		
		void Clear();
		
		void RemoveAt(int index);
	}
}
