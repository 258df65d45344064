using System.Collections;
using Borland.Delphi;
using Borland.Eco.ObjectImplementation;
using Borland.Eco.Persistence.Default;
using Borland.Eco.Persistence;
using Borland.Eco.UmlCodeAttributes;

namespace PackageMidevikUnit
{
  /// <summary>
  /// These attributes list Developer, Report and Tester as the package's owned elements, so the ECO
  /// model sees them as members of PackageMidevik.
  /// </summary>
  [UmlMetaAttribute("ownedElement", typeof(PackageMidevikUnit.Developer))]
  [UmlMetaAttribute("ownedElement", typeof(PackageMidevikUnit.Report))]
  [UmlMetaAttribute("ownedElement", typeof(PackageMidevikUnit.Tester))]
  [UmlElementAttribute("Package", Id="0C84BD09-E97F-4285-B0E6-7B1B7410A0FB")]
  [EcoCodeGenVersion("2.0")]
  [TUnitName("PackageMidevikUnit")]
  public class PackageMidevik
  {
    /// <summary>
    /// Empty marker class whose attribute Id identifies the association between Tester and Report.
    /// </summary>
    [UmlElementAttribute("Association", Id="92690030-afbd-41c6-b5fd-c3955eb193c1")]
    public class TesterTesterReportReports
    {
    }

    /// <summary>
    /// Empty marker class whose attribute Id identifies the association between Report and
    /// Developer.
    /// </summary>
    [UmlElementAttribute("Association", Id="bf7dd97c-38af-4c9d-8424-f21a5b06de9d")]
    public class ReportWorksDeveloperDevelopers
    {
    }

  }

  [TUnitName("PackageMidevikUnit")]
  [UmlElementAttribute(Id="52c77b2f-295b-4b9d-9570-59c3c4687d5b")]
  public partial class Developer : Tester
  {
    /// <summary>
    /// Empty nested class; it declares no members here.
    /// </summary>
    public class Eco_LoopbackIndices
    {
    }

    public partial class DeveloperListAdapter : Borland.Eco.ObjectImplementation.ObjectListAdapter, IDeveloperList, System.Collections.IEnumerable, System.Collections.ICollection
    {
    }

  }

  [TUnitName("PackageMidevikUnit")]
  public partial class TProblemTypePersistenceMapper : Borland.Eco.Persistence.Default.AbstractStringSingleColumnAttribute, Borland.Eco.Persistence.ISingleColumnAttributemapping
  {
  }

}
