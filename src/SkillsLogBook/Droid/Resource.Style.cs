/*
 * Refreshes Android style resource IDs before first use of this class; it cannot be instantiated.
 */
namespace SkillsLogBook.Droid {
  public partial class Resource {
    public partial class Style {
      static Style() {
        Android.Runtime.ResourceIdManager.UpdateIdValues();
      }
      private Style() {
      }
    }
  }
}
