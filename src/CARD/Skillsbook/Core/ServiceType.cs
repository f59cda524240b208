/*
 * Deployment environments, implicitly numbered 0 to 3 from Development to Production.
 */
namespace CARD.Skillsbook.Core
{
    public enum ServiceType
    {
        Development,
        QA,
        Stage,
        Production
    }
}
