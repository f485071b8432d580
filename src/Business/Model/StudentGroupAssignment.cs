namespace Imagine.Business.Model
{
    /// <summary>
    /// Base of StudentGroupLicense and StudentGroupAssignmentEx.
    /// </summary>
    public class StudentGroupAssignment { }
}
