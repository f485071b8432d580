namespace Imagine.Data.Runtime
{
    // The runtime enums that the model names: the values its code names, and the few that their names and neighbours imply.

    public enum Gender { Male, Female, NotSpecified }

    /// <summary>
    /// Both serializers and the ...Str properties write these by member name, so renaming a member
    /// breaks records already written.
    /// </summary>
    public enum FirstLanguage { English, Spanish }

    public enum WrittenLanguage { English, Spanish }

    /// <summary>
    /// "1" is refused by GradeLevelStr even though First has that number.
    /// </summary>
    public enum GradeLevel { K, First, Second, Third, Fourth, Fifth }

    public enum LexileTestAdministrationChangeReason { Manual, Import }

    public enum UserType { Administrator, Teacher }

    public enum TerminationMethod { TimeExpired, UserExited }

    public enum ActivitySkippedType { UserSkipped, NotSupported }

    public enum ContentLevel { Beginning, Intermediate, Advanced }

    public enum SkillType { Mastery, Percentage }

    public enum Activity { ActivityMenu, ReviewMenu, Recording }

    public enum LanguageSupportOptions { None, FirstLanguage }

    public enum PrintOption { None, Print }
}
