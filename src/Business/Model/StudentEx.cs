/*
 * Extends Student with a data-contract record of a student's profile: name, per-test status flags,
 * language and grade settings, and fields for a Lexile scheduling change. Several enum properties
 * have string companions that read through the enum's ToString and write by parsing through
 * Common.StringToEnumHelper.Convert, so both views share one stored value. A null string maps to a
 * null enum and back. Gender also folds its NotSpecified value into null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Imagine.Common.Attributes;

namespace Imagine.Business.Model
{
    [DataContract]
    public class StudentEx: Student // introducing nullable Gender while keep Student.cs unchanged
    {
        # region Deprecated Shared Code
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// Backing field for Gender, kept so the setter can normalize input; it never holds
        /// Gender.NotSpecified, only null or another value.
        /// </summary>
        private Data.Runtime.Gender? _gender;

        [DataMember]
        [DeprecatedSharedCode("Change Gender [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Data.Runtime.Gender? Gender
        {
            get
            {
                return _gender;
            }
            [DeprecatedSharedCode("New NotSpecified value for Gender enum added. Treat NotSpecified value as nullable.", "5/12/2014", "13.3.26.2")]
            set
            {
                // Both null and Gender.NotSpecified are stored as null, so after assigning
                // NotSpecified both Gender and GenderStr read null; any other value is stored
                // unchanged.
                _gender = value == null || value == Data.Runtime.Gender.NotSpecified ? null : value;
            }
        }

        /// <summary>
        /// Each test slot refers to its own TestStatus object; none is created here, so PreTest,
        /// PostTest and OnDemandTest are null until assigned.
        /// </summary>
        [DataMember]
        public TestStatus PreTest { get; set; }

        [DataMember]
        public TestStatus PostTest { get; set; }

        [DataMember]
        public TestStatus OnDemandTest { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change OralLanguage [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Data.Runtime.FirstLanguage? OralLanguage { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change PrintoutLanguage [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Data.Runtime.WrittenLanguage? PrintoutLanguage { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change GradeLevel [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Data.Runtime.GradeLevel? GradeLevel { get; set; }

        /// <summary>
        /// A list of strings rather than the StudentType flags enum; it starts null and nothing
        /// here checks its entries.
        /// </summary>
        [DataMember]
        [DeprecatedSharedCode("Change StudentType [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public List<string> StudentTypes { get; set; }

        [DataMember]
        public string AccountName { get; set; }

        [DataMember]
        public string SsoID { get; set; }

        [DataMember]
        public Guid StudentGuid { get; set; }

        [DataMember]
        public bool LexIsSchedulable { get; set; }

        /// <summary>
        /// These change-audit fields are independently nullable; nothing in this class keeps them
        /// consistent with each other or with LexIsSchedulable.
        /// </summary>
        [DataMember]
        public DateTime? LexChangeTime { get; set; }

        [DataMember]
        public long? LexChangeUserId { get; set; }

        [DataMember]
        public long? LexChangeInstitutionId { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change LexChangeReasonId [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Data.Runtime.LexileTestAdministrationChangeReason? LexChangeReasonId { get; set; }

        /// <summary>
        /// Added primarily for import/export, to simplify translation between strings and enums.
        /// </summary>
        [DataMember]
        public string LexChangeReasonIdStr
        {
            get
            {
                // The null check matters because ToString on an empty nullable returns an empty
                // string, so a missing reason would otherwise export as "" instead of null.
                return LexChangeReasonId == null ? null : LexChangeReasonId.ToString();
            }
            set
            {
                // A null string clears the reason; any other string, empty included, goes to
                // Convert, and its non-nullable result is lifted into the nullable property.
                LexChangeReasonId = value == null ? (Data.Runtime.LexileTestAdministrationChangeReason?)null : Common.StringToEnumHelper.Convert<Data.Runtime.LexileTestAdministrationChangeReason>(value);
            }
        }

        /// <summary>
        /// Added primarily for import/export, to simplify translation between strings and enums.
        /// </summary>
        public string GenderStr
        {
            // GenderStr has no [DataMember], so data-contract serialization carries only Gender
            // for this value.
            get
            {
                return Gender == null ? null : Gender.ToString();
            }
            set
            {
                // Assigns through the Gender setter rather than _gender, so a string that parses
                // to NotSpecified is still stored as null.
                Gender = value == null ? (Data.Runtime.Gender?)null : Common.StringToEnumHelper.Convert<Data.Runtime.Gender>(value);
            }
        }

        /// <summary>
        /// Added primarily for import/export, to simplify translation between strings and enums.
        /// </summary>
        [DataMember]
        public string OralLanguageStr
        {
            get
            {
                return OralLanguage == null ? null : OralLanguage.ToString();
            }
            set
            {
                // OralLanguageStr, PrintoutLanguageStr and GradeLevelStr follow the same null-in,
                // null-out pattern; each is a data member alongside its enum, so serialized output
                // carries the value in both forms.
                OralLanguage = value == null ? (Data.Runtime.FirstLanguage?)null : Common.StringToEnumHelper.Convert<Data.Runtime.FirstLanguage>(value);
            }
        }

        /// <summary>
        /// Added primarily for import/export, to simplify translation between strings and enums.
        /// </summary>
        [DataMember]
        public string PrintoutLanguageStr
        {
            get
            {
                return PrintoutLanguage == null ? null : PrintoutLanguage.ToString();
            }
            set
            {
                PrintoutLanguage = value == null ? (Data.Runtime.WrittenLanguage?)null : Common.StringToEnumHelper.Convert<Data.Runtime.WrittenLanguage>(value);
            }
        }

        /// <summary>
        /// Added primarily for import/export, to simplify translation between strings and enums.
        /// </summary>
        [DataMember]
        public string GradeLevelStr
        {
            get
            {
                return GradeLevel == null ? null : GradeLevel.ToString();
            }
            set
            {
                GradeLevel = value == null ? (Data.Runtime.GradeLevel?)null : Common.StringToEnumHelper.Convert<Data.Runtime.GradeLevel>(value);
            }
        }
        #endregion
    }

    /// <summary>
    /// Two independent flags; nothing here ties Assigned to Assignable.
    /// </summary>
    public class TestStatus
    {
        public bool Assignable { get; set; }
        public bool Assigned { get; set; }
    }
}
