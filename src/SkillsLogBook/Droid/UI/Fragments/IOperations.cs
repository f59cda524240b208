using CARD.Skillsbook.Core;

namespace SkillsLogBook.Droid.UI.Fragments
{
    /// <summary>
    /// A tab that takes an object from another tab (setObject) and hands one out (getObject).
    /// </summary>
    public interface IOperations
    {
        void setObject(object obj);
        object getObject();
    }

    /// <summary>
    /// A NET activity handed to the DTT (or TAD) sheet, with its lesson.
    /// </summary>
    public class NetSdtoDttOrTad
    {
        public CARDPatientLesson lessons;
        public CARDPatientSD sds;
    }
}
