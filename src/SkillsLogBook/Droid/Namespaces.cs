// Namespaces the app's files import but take nothing from; an import of a namespace with no type
// does not compile, so each holds one empty type.
namespace Skillsbook.Core
{
    internal static class Placeholder { }
}

namespace SkillsLogBook.Droid.UI.ViewLessonNotes
{
    internal static class Placeholder { }
}
