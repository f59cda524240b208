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

namespace ButtonsPOC.Adapters
{
    internal static class Placeholder { }
}

namespace SkillsLogBook.Droid.UI.Activities
{
    internal static class Placeholder { }
}

namespace SkillsLogBook.Droid.UI.Fragments.Master
{
    internal static class Placeholder { }
}

namespace SkillsLogBook.Droid.Services
{
    internal static class Placeholder { }
}

namespace CARD.Core.Utils
{
    internal static class Placeholder { }
}

namespace CARD.Skillsbook.Data
{
    internal static class Placeholder { }
}
