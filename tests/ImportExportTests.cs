/*
 * Checks that the string-typed ...Str properties of StudentEx and UserEx set the matching enum
 * properties. It also checks that the records survive a round trip through Wire:
 * DataContractSerializer for the student and user, XmlSerializer for the group records.
 */
using System;
using System.Collections.Generic;
using Imagine.Data.Runtime;
using Xunit;

namespace Imagine.Business.Model.Tests
{
    public class ImportExportTests
    {
        [Fact]
        public void StudentEnumsTravelAsNamesAndTheRecordComesBack()
        {
            var student = new StudentEx
            {
                FirstName = "Ana",
                GenderStr = "Female",
                OralLanguageStr = "Spanish",
                PrintoutLanguageStr = "English",
                GradeLevelStr = "Third",
                LexChangeReasonIdStr = "Import",
                StudentTypes = new List<string> { StudentType.StrugglingReader.ToString() },
                PreTest = new TestStatus { Assignable = true, Assigned = true },
                StudentGuid = Guid.NewGuid(),
                LexChangeTime = new DateTime(2026, 9, 1)
            };

            // Each name written to a ...Str property must show up as the enum value of the same
            // name.
            Assert.Equal(Gender.Female, student.Gender);
            Assert.Equal(FirstLanguage.Spanish, student.OralLanguage);
            Assert.Equal(WrittenLanguage.English, student.PrintoutLanguage);
            Assert.Equal(GradeLevel.Third, student.GradeLevel);
            Assert.Equal(LexileTestAdministrationChangeReason.Import, student.LexChangeReasonId);

            // False picks DataContractSerializer; the copy is then compared on its Str side, the
            // form the names travel in.
            var back = Wire.RoundTrip(student, false);

            Assert.Equal(("Ana", "Female", "Spanish", "English", "Third", "Import"),
                (back.FirstName, back.GenderStr, back.OralLanguageStr, back.PrintoutLanguageStr, back.GradeLevelStr, back.LexChangeReasonIdStr));
            Assert.Equal(new[] { "StrugglingReader" }, back.StudentTypes);
            Assert.True(back.PreTest.Assigned);
            Assert.Equal(student.StudentGuid, back.StudentGuid);
            Assert.Equal(student.LexChangeTime, back.LexChangeTime);
        }

        [Fact]
        public void StudentNullClearsAndNotSpecifiedGenderReadsAsNull()
        {
            var student = new StudentEx { GenderStr = "Male", GradeLevelStr = "K" };

            // Null clears the enum, and the test expects the gender name NotSpecified to read back
            // as null through both the enum and the string property.
            student.GradeLevelStr = null;
            student.GenderStr = "NotSpecified";

            Assert.Null(student.GradeLevel);
            Assert.Null(student.Gender);
            Assert.Null(student.GenderStr);
            // Setting the enum to NotSpecified directly and round-tripping it still yields null.
            Assert.Null(Wire.RoundTrip(new StudentEx { Gender = Gender.NotSpecified }, false).Gender);
        }

        [Theory]
        [InlineData("Twelfth")]
        [InlineData("1")]
        public void NameThatTheEnumLacksIsRefusedAndTheOldValueStays(string name)
        {
            var student = new StudentEx { GradeLevelStr = "First" };
            var user = new UserEx { RoleStr = "Teacher" };

            // An unknown name and the numeric string "1" are both refused, so only member names
            // count, and the failed set leaves the previous value in place.
            Assert.Throws<ArgumentException>(() => student.GradeLevelStr = name);
            Assert.Throws<ArgumentException>(() => user.RoleStr = name);

            Assert.Equal(GradeLevel.First, student.GradeLevel);
            Assert.Equal(UserType.Teacher, user.Role);
        }

        [Fact]
        public void UserEnumsTravelAsNamesAndTheRecordComesBack()
        {
            var user = new UserEx { FirstName = "Lee", RoleStr = "Administrator", LanguageStr = "Spanish", IsBuiltInAdmin = true, PasswordHash = new byte[] { 7 } };

            Assert.Equal(UserType.Administrator, user.Role);
            Assert.Equal(WrittenLanguage.Spanish, user.Language);

            var back = Wire.RoundTrip(user, false);

            Assert.Equal(("Lee", UserType.Administrator, WrittenLanguage.Spanish, true), (back.FirstName, back.Role, back.Language, back.IsBuiltInAdmin));
            // Assert.Equal compares the two arrays element by element.
            Assert.Equal(new byte[] { 7 }, back.PasswordHash);
        }

        [Fact]
        public void GroupLicenceAndAssignmentRecordsComeBackThroughXmlSerializer()
        {
            // True picks XmlSerializer, and each record is checked by the one boolean it sets.
            Assert.True(Wire.RoundTrip(new StudentGroupLicense { CanRunStudent = true }, true).CanRunStudent);
            Assert.True(Wire.RoundTrip(new StudentGroupAssignmentEx { Disabled = true }, true).Disabled);
        }
    }
}
