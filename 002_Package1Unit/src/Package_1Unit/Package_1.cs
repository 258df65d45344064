using Borland.Delphi;
using Borland.Eco.UmlCodeAttributes;

namespace Package_1Unit
{
   /// <summary>
   /// Empty class that carries the UML package identity attributes for the model.
   /// </summary>
   [UmlElement("Package", Id = "22A4FB15-C039-415B-A54B-4EBCE24BE75D")]
   [TUnitNameAttribute("Package_1Unit")]
   public class Package_1
   {
      public Package_1()
      {
      }
   }
}
