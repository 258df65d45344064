/*
 * Declares an empty model class tagged as a UML package, plus a sealed unit class. That unit
 * class's static constructor runs the Delphi System unit's class constructor before calling its
 * own empty Initialization hook.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Eco.UmlCodeAttributes;

namespace Package_1Unit
{
   [UmlElement("Package", Id = "22A4FB15-C039-415B-A54B-4EBCE24BE75D")]
   [TUnitNameAttribute("Package_1Unit")]
   public class Package_1
   {
      public Package_1()
      {
      }
   }

   namespace Units
   {
      public sealed class Package_1Unit
      {
         #region Initialization
         static Package_1Unit()
         {
            // Forcing the System unit's static setup first means it is complete before
            // Initialization runs.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Initialization();
         }
         #endregion
         
         public static void  Initialization()
         {
         }
         
         private static class Implementation
         {
            private static Package_1 Package_1;
            
         }
      }
   }
}
