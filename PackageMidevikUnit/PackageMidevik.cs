/*
 * Groups the Developer, Report and Tester classes under one UML package through attributes. It
 * also holds empty nested classes that name associations; Developer.Works, for example, cites
 * ReportWorksDeveloperDevelopers as its association type.
 */
namespace PackageMidevikUnit
{
	using Borland.Delphi;
	using Borland.Eco.ObjectImplementation;
	using Borland.Eco.Persistence;
	using Borland.Eco.UmlCodeAttributes;
	
	[Borland.Eco.UmlCodeAttributes.UmlElementAttribute("Package", Id="0C84BD09-E97F-4285-B0E6-7B1B7410A0FB")]
	[TUnitNameAttribute("PackageMidevikUnit")]
	[Borland.Eco.UmlCodeAttributes.EcoCodeGenVersionAttribute("2.0")]
	[UmlMetaAttributeAttribute("ownedElement", typeof(Developer))]
	[UmlMetaAttributeAttribute("ownedElement", typeof(Report))]
	[UmlMetaAttributeAttribute("ownedElement", typeof(Tester))]
	public class PackageMidevik
	{
		/// <summary>
		/// This class has no members, and attributes refer to it by its type.
		/// </summary>
		[UmlElementAttribute("Association", Id="92690030-afbd-41c6-b5fd-c3955eb193c1")]
		public class TesterTesterReportReports
		{
		}
		
		[UmlElementAttribute("Association", Id="bf7dd97c-38af-4c9d-8424-f21a5b06de9d")]
		public class ReportWorksDeveloperDevelopers
		{
		}
	}
}
