namespace PackageMidevikUnit
{
	using Borland.Delphi;
	using Borland.Eco.ObjectImplementation;
	using Borland.Eco.Persistence;
	using Borland.Eco.UmlCodeAttributes;
	
	[TUnitNameAttribute("PackageMidevikUnit")]
	[Borland.Eco.UmlCodeAttributes.UmlElementAttribute(Id="1d15e808-6d9a-4a8e-86bf-bce44a0076c2")]
	public partial class Tester : Borland.Eco.ObjectImplementation.ILoopBack, Borland.Eco.ObjectRepresentation.IObjectProvider
	{
		/// <summary>
		/// Tester's own member indices come first, so subclasses such as Developer number theirs
		/// after them.
		/// </summary>
		public class Eco_LoopbackIndices
		{
		}
		
		public partial class TesterListAdapter : ObjectListAdapter, ITesterList
		{
		}
	}
}
