/*
 * Round-trips each session message type through Wire with DataContractSerializer, XmlSerializer or
 * both, and checks that the fields the builders set come back. Session, Completed and ReviewMenu
 * build the shared parts of the messages, and AssertSession and AssertCompleted check those parts
 * on the copy, so each message test only adds its own fields. Further tests cover how
 * ActivitySpecificSection compares and updates, shallow copies of sessions, and the name-based
 * activity lists.
 */
using System;
using Imagine.Common.Util;
using Imagine.Data.Runtime;
using Xunit;

namespace Imagine.Business.Model.Tests
{
    public class SessionMessageTests
    {
        /// <summary>
        /// Returns the SessionState base type so callers place the session in base-typed members.
        /// menuMode picks MenuModeSession, otherwise StudentSession, and both get the shared fields
        /// set below.
        /// </summary>
        private static SessionState Session(bool menuMode)
        {
            SessionState session = menuMode
                ? new MenuModeSession { ContentLevel = ContentLevel.Advanced }
                : new StudentSession
                {
                    StudentName = "Ana Ruiz",
                    PrescribedTime = new SerializableTimeSpan { Value = TimeSpan.FromMinutes(30) },
                    ElapsedTime = new SerializableTimeSpan { Value = TimeSpan.FromSeconds(754) }
                };
            // These fields sit on the base type, so they are set once for either subtype.
            session.FirstLanguage = FirstLanguage.Spanish;
            session.CurrentlyPlayingActivity = Activity.Recording;
            session.ClientSupportedActivities = new[] { Activity.ActivityMenu, Activity.Recording };
            return session;
        }

        /// <summary>
        /// menuMode must match the value passed to Session, since it decides which subtype the copy
        /// must be.
        /// </summary>
        private static void AssertSession(SessionState back, bool menuMode)
        {
            Assert.Equal(FirstLanguage.Spanish, back.FirstLanguage);
            Assert.Equal(Activity.Recording, back.CurrentlyPlayingActivity);
            Assert.Equal(new[] { Activity.ActivityMenu, Activity.Recording }, back.ClientSupportedActivities);
            if (menuMode)
            {
                // Assert.IsType fails on a subclass as well as on the wrong type, so the copy must
                // be exactly the subtype that was written.
                Assert.Equal(ContentLevel.Advanced, Assert.IsType<MenuModeSession>(back).ContentLevel);
                return;
            }
            var student = Assert.IsType<StudentSession>(back);
            Assert.Equal("Ana Ruiz", student.StudentName);
            Assert.Equal(TimeSpan.FromMinutes(30), student.PrescribedTime.Value);
            // 754 seconds travels as 7,540,000,000 ticks, and the TimeSpan must come back exact.
            Assert.Equal(TimeSpan.FromSeconds(754), student.ElapsedTime.Value);
        }

        /// <summary>
        /// Fills each part of CompletedActivityData with one entry, including nested Responses
        /// under the mastery entry, so AssertCompleted can use Assert.Single on each collection.
        /// </summary>
        private static CompletedActivityData Completed()
        {
            return new CompletedActivityData
            {
                SkippedType = ActivitySkippedType.UserSkipped,
                ActivityElapsedTime = new SerializableTimeSpan { Value = TimeSpan.FromSeconds(95) },
                ScoringData = new ScoringData
                {
                    MasteryDataCollection = new[] { new MasteryData { SkillName = "Rhymes", Mastered = true, Responses = new[] { new ResponseData { QuestionNumber = 3 } } } },
                    PercentageDataCollection = new[] { new PercentageData { SkillName = "Vowels", NumCorrect = 4, NumPossible = 5 } }
                },
                ActivitySavedDataCollection = new[] { new ActivitySavedData { Key = "page", Value = "4" } }
            };
        }

        private static void AssertCompleted(CompletedActivityData back)
        {
            Assert.Equal(ActivitySkippedType.UserSkipped, back.SkippedType);
            Assert.Equal(TimeSpan.FromSeconds(95), back.ActivityElapsedTime.Value);
            var mastery = Assert.Single(back.ScoringData.MasteryDataCollection);
            // The (short) casts give the expected tuple the same element types as the actual one,
            // so Assert.Equal compares two tuples of one type.
            Assert.Equal(("Rhymes", true, (short)3), (mastery.SkillName, mastery.Mastered, Assert.Single(mastery.Responses).QuestionNumber));
            var percentage = Assert.Single(back.ScoringData.PercentageDataCollection);
            Assert.Equal(("Vowels", (short)4, (short)5), (percentage.SkillName, percentage.NumCorrect, percentage.NumPossible));
            Assert.Equal("4", Assert.Single(back.ActivitySavedDataCollection).Value);
        }

        /// <summary>
        /// Builds the nested review-menu tree from the inside out: one ActivitySpecificSection with
        /// the given pairs, inside one data set numbered 2, inside one activity, inside one
        /// section.
        /// </summary>
        private static ReviewMenuEnabledActivitySection ReviewMenu(params (string Key, string Value)[] entries)
        {
            var specific = new ActivitySpecificSection();
            foreach (var entry in entries)
            {
                specific.Add(entry.Key, entry.Value);
            }
            var dataSet = new ReviewMenuEnabledDataSet { Num = 2 };
            dataSet.Add(specific);
            var activity = new ReviewMenuEnabledActivity { Name = "Rhyme Time" };
            activity.Add(dataSet);
            var section = new ReviewMenuEnabledActivitySection();
            section.Add(activity);
            return section;
        }

        /// <summary>
        /// Four cases cover both serializers with both session subtypes. SessionState and the
        /// ActivitySpecifics elements are held through base types, so each case checks that the
        /// concrete subtype comes back.
        /// </summary>
        [Theory]
        [InlineData(false, false)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        [InlineData(true, true)]
        public void NextActivityRequestComesBackWhole(bool xmlSerializer, bool menuMode)
        {
            // The four activity specifics are distinct subtypes, and the asserts read them back by
            // position, so their order must survive the round trip.
            var request = new GetNextActivityInfo
            {
                SessionState = Session(menuMode),
                ProvideMediaData = true,
                CompletedActivityData = Completed(),
                ActivitySpecifics = new ActivitySpecificBase[]
                {
                    new ActivityMenuChoice { Action = ActivityMenuChoice.Actions.GoOn, ActivitySelection = new ActivityMenuActivitySelection { ActivityName = "Rhyme Time" } },
                    new ActivitySpecificData { Name = "mode", Value = "practice" },
                    new RecordingData(),
                    ReviewMenu(("word", "cat"))
                }
            };

            var back = Wire.RoundTrip(request, xmlSerializer);

            AssertSession(back.SessionState, menuMode);
            Assert.True(back.ProvideMediaData);
            AssertCompleted(back.CompletedActivityData);
            var choice = Assert.IsType<ActivityMenuChoice>(back.ActivitySpecifics[0]);
            Assert.Equal((ActivityMenuChoice.Actions.GoOn, "Rhyme Time"), (choice.Action, choice.ActivitySelection.ActivityName));
            var data = Assert.IsType<ActivitySpecificData>(back.ActivitySpecifics[1]);
            Assert.Equal(("mode", "practice"), (data.Name, data.Value));
            Assert.IsType<RecordingData>(back.ActivitySpecifics[2]);
            // Only the first activity's name is checked here;
            // ReviewMenuTreeComesBackWithItsEntries checks the rest of the tree.
            Assert.Equal("Rhyme Time", Assert.IsType<ReviewMenuEnabledActivitySection>(back.ActivitySpecifics[3]).ReviewMenuEnabledActivityCollection[0].Name);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void NextActivityAnswerComesBackWhole(bool xmlSerializer)
        {
            // VideoMediaCollection is typed MediaLocation[] but holds an AudioLocation first, so
            // the copy must keep the derived type. That AudioLocation sets no Language, and the
            // assert expects null rather than the enum's first member.
            var answer = new ActivityResultInfo
            {
                ActivityName = "Rhyme Time",
                SessionState = Session(false),
                FirstLanguage = FirstLanguage.Spanish,
                ContentLevel = ContentLevel.Advanced,
                Photo = new byte[] { 1, 2, 3 },
                TestSection = new TestSection(),
                SkillsThatShouldBeScored = new[] { new Skill { Name = "Vowels", SkillType = SkillType.Percentage } },
                MediaCollection = new MediaCollection
                {
                    AudioMediaCollection = new[] { new AudioLocation { URL = "a/intro.mp3", Language = FirstLanguage.Spanish } },
                    VideoMediaCollection = new MediaLocation[] { new AudioLocation(), new MediaLocation { Name = "clip" } }
                }
            };

            var back = Wire.RoundTrip(answer, xmlSerializer);

            Assert.Equal("Rhyme Time", back.ActivityName);
            AssertSession(back.SessionState, false);
            Assert.Equal(FirstLanguage.Spanish, back.FirstLanguage);
            Assert.Equal(ContentLevel.Advanced, back.ContentLevel);
            Assert.Equal(new byte[] { 1, 2, 3 }, back.Photo);
            Assert.NotNull(back.TestSection);
            var skill = Assert.Single(back.SkillsThatShouldBeScored);
            Assert.Equal(("Vowels", SkillType.Percentage), (skill.Name, skill.SkillType));
            var audio = Assert.Single(back.MediaCollection.AudioMediaCollection);
            Assert.Equal(("a/intro.mp3", FirstLanguage.Spanish), (audio.URL, audio.Language));
            Assert.Null(Assert.IsType<AudioLocation>(back.MediaCollection.VideoMediaCollection[0]).Language);
            Assert.Equal("clip", Assert.IsType<MediaLocation>(back.MediaCollection.VideoMediaCollection[1]).Name);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SessionEndComesBackWhole(bool xmlSerializer)
        {
            // Reuses Completed and a menu-mode session, so the shared asserts check this message
            // too.
            var ended = new SessionTerminatedInfo
            {
                TerminationMethod = TerminationMethod.UserExited,
                CompletedActivityData = Completed(),
                SessionState = Session(true)
            };

            var back = Wire.RoundTrip(ended, xmlSerializer);

            Assert.Equal(TerminationMethod.UserExited, back.TerminationMethod);
            AssertCompleted(back.CompletedActivityData);
            AssertSession(back.SessionState, true);
        }

        [Fact]
        public void ActivityMediaMessagesComeBackThroughXmlSerializer()
        {
            // Both activity-media messages go through XmlSerializer only; the request carries a
            // student session and the answer a menu-mode one.
            var ask = Wire.RoundTrip(new GetActivityMediaInfo { ActivityName = "Rhyme Time", DataSet = 2, SessionState = Session(false) }, true);
            var media = Wire.RoundTrip(new ActivityMediaInfo
            {
                SessionState = Session(true),
                MediaCollection = new MediaCollection { GraphicMediaCollection = new[] { new MediaLocation { Name = "cat", URL = "g/cat.png" } } }
            }, true);

            Assert.Equal(("Rhyme Time", (short)2), (ask.ActivityName, ask.DataSet));
            AssertSession(ask.SessionState, false);
            AssertSession(media.SessionState, true);
            Assert.Equal("g/cat.png", Assert.Single(media.MediaCollection.GraphicMediaCollection).URL);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ReviewMenuTreeComesBackWithItsEntries(bool xmlSerializer)
        {
            var built = ReviewMenu(("word", "cat"), ("level", "2"));
            // One entry is changed through the indexer after building. The copy must show the new
            // value and still hold two entries, so setting an existing key replaces its value
            // instead of adding another entry.
            var specific = built.ReviewMenuEnabledActivityCollection[0].ReviewMenuEnabledDataSetsCollection[0].ReviewMenuActivitySpecificCollection[0];
            specific["level"] = "3";

            var back = Wire.RoundTrip(built, xmlSerializer);

            var activity = Assert.Single(back.ReviewMenuEnabledActivityCollection);
            Assert.Equal("Rhyme Time", activity.Name);
            var dataSet = Assert.Single(activity.ReviewMenuEnabledDataSetsCollection);
            Assert.Equal(2, dataSet.Num);
            var backSpecific = Assert.Single(dataSet.ReviewMenuActivitySpecificCollection);
            Assert.Equal(("cat", "3"), (backSpecific["word"], backSpecific["level"]));
            Assert.Equal(2, backSpecific.ActivitySpecific.Count);
        }

        [Fact]
        public void ActivitySpecificSectionsCompareByTheirSortedEntries()
        {
            var first = new ActivitySpecificSection();
            first.Add("word", "cat");
            first.Add("level", "2");
            var sameInOtherOrder = new ActivitySpecificSection();
            sameInOtherOrder.Add("level", "2");
            sameInOtherOrder.Add("word", "cat");
            var higherLevel = new ActivitySpecificSection();
            higherLevel.Add("level", "3");
            higherLevel.Add("word", "cat");

            // The pairs were added in different orders but compare equal. Sorted by key, level
            // comes before word, and the first difference, "2" against "3", decides the sign in
            // both directions.
            Assert.Equal(0, first.CompareTo(sameInOtherOrder));
            Assert.True(first.CompareTo(higherLevel) < 0);
            Assert.True(higherLevel.CompareTo(first) > 0);
        }

        [Fact]
        public void ShallowCopyIsASeparateSessionOfTheSameType()
        {
            var session = (StudentSession)Session(false);

            // Changing the copy's name leaves the original's name alone, so the copy is a separate
            // object; the test does not check whether nested objects such as PrescribedTime are
            // shared.
            var copy = Assert.IsType<StudentSession>(session.GetShallowCopy());

            AssertSession(copy, false);
            copy.StudentName = "Ben";
            Assert.Equal("Ana Ruiz", session.StudentName);
        }

        [Fact]
        public void ActivityListsTravelAsNames()
        {
            // Setting the names fills the enum array in the same order, while the list that was
            // never set stays null through both its properties.
            var session = new MenuModeSession { ClientUnsupportedActivitiesStr = new[] { "ReviewMenu", "Recording" } };

            Assert.Equal(new[] { Activity.ReviewMenu, Activity.Recording }, session.ClientUnsupportedActivities);
            Assert.Equal(new[] { "ReviewMenu", "Recording" }, session.ClientUnsupportedActivitiesStr);
            Assert.Null(session.ClientSupportedActivitiesStr);
            // A null name array clears the enum array.
            session.ClientUnsupportedActivitiesStr = null;
            Assert.Null(session.ClientUnsupportedActivities);
            // Recording is a valid name but Painting is not, so the whole assignment fails and the
            // list stays null rather than holding Recording alone.
            Assert.Throws<ArgumentException>(() => session.ClientSupportedActivitiesStr = new[] { "Recording", "Painting" });
            Assert.Null(session.ClientSupportedActivities);
        }
    }
}
