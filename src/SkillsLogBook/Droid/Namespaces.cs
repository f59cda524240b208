// Namespaces the app's files import but take nothing from; declaring them lets the imports compile.
namespace Skillsbook.Core { }
namespace SkillsLogBook.Droid.UI.ViewLessonNotes { }
namespace ButtonsPOC.Adapters { }
namespace SkillsLogBook.Droid.UI.Activities { }
namespace SkillsLogBook.Droid.UI.Fragments.Master { }
namespace SkillsLogBook.Droid.Services { }
namespace CARD.Core.Utils { }
namespace CARD.Skillsbook.Data { }
