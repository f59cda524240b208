using System;

namespace CARD.Skillsbook.Model
{
    // Lesson request and response types that the client names but reads no member of yet.

    public class LessonInfo
    {
    }

    public class PatientLessonInfo
    {
    }

    public class Exemplar
    {
    }

    public class GeneralizationType
    {
    }

    public class LessonNote
    {
    }

    public class SkillNote
    {
    }

    public class TrialSetNote
    {
    }
}
