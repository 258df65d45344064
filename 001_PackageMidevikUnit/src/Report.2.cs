namespace PackageMidevikUnit
{
	using Borland.Delphi;
	using Borland.Eco.ObjectImplementation;
	using Borland.Eco.Persistence;
	using Borland.Eco.UmlCodeAttributes;
	
	[TUnitNameAttribute("PackageMidevikUnit")]
	[Borland.Eco.UmlCodeAttributes.UmlElementAttribute(Id="10f894fb-252d-46ec-a1bb-33f7bd0957d6")]
	public partial class Report : Borland.Eco.ObjectImplementation.ILoopBack, Borland.Eco.ObjectRepresentation.IObjectProvider
	{
		/// <summary>
		/// Report's member indices are declared here; Developer.Works reaches reports through its
		/// own index.
		/// </summary>
		public class Eco_LoopbackIndices
		{
		}
		
		public partial class ReportListAdapter : ObjectListAdapter, IReportList
		{
		}
	}
}
