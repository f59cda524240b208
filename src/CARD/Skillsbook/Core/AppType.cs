namespace CARD.Skillsbook.Core
{
    /// <summary>
    /// The app that signs in; sent to the service as LoginCredentials.AppType.
    /// </summary>
    public enum AppType
    {
        SkillsLogBook = 1
    }
}
