/*
 * Adds one boolean flag each to two subclasses of StudentGroupAssignment, without other behavior.
 */
namespace Imagine.Business.Model
{
    public class StudentGroupLicense : StudentGroupAssignment
    {
        #region deprecated shared code
        public bool CanRunStudent { get; set; }
        #endregion
    }

    public class StudentGroupAssignmentEx : StudentGroupAssignment
    {
        #region deprecated shared code
        public bool Disabled { get; set; }
        #endregion
    }
}
