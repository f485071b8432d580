/*
 * Defines the serializable message and state types that carry session state, activity choices,
 * completion and scoring data, and media locations. Many enum properties are paired with a string
 * companion property that is also a data member. The companion's getter writes the enum's name and
 * its setter parses that name back through StringToEnumHelper.Convert, so each such value travels
 * both as an enum and as text. The abstract bases SessionState and ActivitySpecificBase, and the
 * concrete base MediaLocation, list their subclasses with KnownType and XmlInclude so both
 * DataContractSerializer and XmlSerializer can restore the concrete type of polymorphic members.
 * The review-menu types keep their contents in private lists that neither serializer sees, and
 * expose them as array properties that are serialized instead.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using Imagine.Common.Util;
using Imagine.Data.Runtime;
using System.Xml.Serialization;
using Imagine.Common;
using Imagine.Common.Attributes;

namespace Imagine.Business.Model
{
    #region Top-level operation structures

    [DataContract]
    public class GetNextActivityInfo
    {
        [DataMember]
        public SessionState SessionState { get; set; }

        [DataMember]
        public bool ProvideMediaData { get; set; }

        [DataMember]
        public CompletedActivityData CompletedActivityData { get; set; }

        /// <summary>
        /// Elements may be any of the four subclasses named on ActivitySpecificBase; a subclass
        /// missing from its KnownType and XmlInclude lists cannot be written or read by the
        /// serializers.
        /// </summary>
        [DataMember]
        public ActivitySpecificBase[] ActivitySpecifics { get; set; }
    }

    [DataContract]
    public class SessionTerminatedInfo
    {
        /// <summary>
        /// TerminationMethod and TerminationMethodStr are both data members, so the value is
        /// written twice. When reading, both setters assign the same property, so whichever member
        /// the serializer sets last decides the result.
        /// </summary>
        [DataMember]
        [DeprecatedSharedCode("Change TerminationMethod [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/19/2014", "13.5.34.17")]
        public TerminationMethod TerminationMethod { get; set; }
        [DataMember]
        public CompletedActivityData CompletedActivityData { get; set; }

        [DataMember]
        public SessionState SessionState { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string TerminationMethodStr
        {
            get { return TerminationMethod.ToString(); }
            // TerminationMethod is not nullable, so unlike the nullable companions below, the
            // incoming string is handed straight to StringToEnumHelper.Convert without a null
            // check.
            set { TerminationMethod = StringToEnumHelper.Convert<TerminationMethod>(value); }
        }

        #endregion
    }

    [DataContract]
    public class CompletedActivityData
    {
        [DeprecatedSharedCode("Change SkippedType [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/19/2014", "13.5.34.17")]
        [DataMember]
        public ActivitySkippedType? SkippedType { get; set; }

        [DataMember]
        public SerializableTimeSpan ActivityElapsedTime { get; set; }

        [DataMember]
        public ScoringData ScoringData { get; set; }

        /// <summary>
        /// A plain array of key/value records, so nothing here stops two entries from sharing a
        /// Key.
        /// </summary>
        [DataMember]
        public ActivitySavedData[] ActivitySavedDataCollection { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string SkippedTypeStr
        {
            // A SkippedType with no value becomes a null string rather than an empty one, so "no
            // value" stays distinct from any enum name.
            get { return (SkippedType != null) ? SkippedType.ToString() : null; }
            // A null string clears SkippedType without calling the converter; any other string is
            // converted and wrapped as a nullable. A set value therefore round-trips as its name,
            // and null round-trips as null.
            set { SkippedType = (value != null) ? StringToEnumHelper.Convert<ActivitySkippedType>(value) : (ActivitySkippedType?)null; }
        }

        #endregion


    }

    [DataContract]
    public class ActivityResultInfo
    {
        [DataMember]
        public string URL { get; set; }

        [DataMember]
        public ActivitySpecificBase[] ActivitySpecificDataCollection { get; set; }

        [DataMember]
        public int TimesThrough { get; set; }

        [DataMember]
        public MediaCollection MediaCollection { get; set; }

        [DataMember]
        public SessionState SessionState { get; set; }

        [DataMember]
        public string Locale { get; set; }

        [DeprecatedSharedCode("Change FirstLanguage [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        [DataMember]
        public FirstLanguage FirstLanguage { get; set; }

        [DataMember]
        public bool PrintingEnabled { get; set; }

        [DataMember]
        public bool UseTestingStubMedia { get; set; }

        /// <summary>
        /// ContentLevel has XmlIgnore and no DataMember, so inside this DataContract it is carried
        /// only through ContentLevelStr.
        /// </summary>
        [XmlIgnore]
        public ContentLevel ContentLevel { get; set; }

        [DataMember]
        public string ActivityName { get; set; }

        [DataMember]
        public short DataSet { get; set; }

        [DataMember]
        public bool FromReviewMenu { get; set; }

        /// <summary>
        /// Raw bytes; both serializers write a byte array as base64 text in XML.
        /// </summary>
        [DataMember]
        public byte[] Photo { get; set; }

        [DataMember]
        public TestSection TestSection { get; set; }

        [DataMember]
        public string PendingLessonState { get; set; }

        [DataMember]
        public string Branch { get; set; }

        [DataMember]
        public string Strand { get; set; }

        [DataMember]
        public string Lesson { get; set; }

        [DataMember]
        public Skill[] SkillsThatShouldBeScored { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string FirstLanguageStr
        {
            get { return FirstLanguage.ToString(); }
            set { FirstLanguage = StringToEnumHelper.Convert<FirstLanguage>(value); }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string ContentLevelStr
        {
            // This companion is the only serialized form of ContentLevel in this class, so
            // removing its DataMember would drop the level from the message.
            get { return ContentLevel.ToString(); }
            set { ContentLevel = StringToEnumHelper.Convert<ContentLevel>(value); }
        }

        #endregion

    }
    #endregion Top-level operation structures

    #region Misc methods structures

    /// <summary>
    /// XmlType renames this type to ScoreableSkill in XmlSerializer output, while the DataContract
    /// name still comes from the class name Skill.
    /// </summary>
    [DataContract]
    [XmlType(TypeName = "ScoreableSkill")]
    public class Skill
    {
        [DataMember]
        public int SkillID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change SkillType [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public SkillType SkillType { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string LayoutStr
        {
            // LayoutStr is the string form of SkillType: the getter writes the SkillType name and
            // the setter parses it back into SkillType.
            get { return SkillType.ToString(); }
            set { SkillType = StringToEnumHelper.Convert<SkillType>(value); }
        }

        #endregion
    }

    /// <summary>
    /// Carries no serialization attributes. Both serializers handle an unattributed public type
    /// through its public read/write properties, so all three properties are written.
    /// </summary>
    public class GetActivityMediaInfo
    {
        public string ActivityName { get; set; }

        public short DataSet { get; set; }

        public SessionState SessionState { get; set; }
    }

    /// <summary>
    /// Returns the session state together with the media lists, so state and media travel in one
    /// object.
    /// </summary>
    public class ActivityMediaInfo
    {
        public MediaCollection MediaCollection { get; set; }

        public SessionState SessionState { get; set; }
    }

    #endregion Methods structures

    #region Data structures (including those that support serialization)

    /// <summary>
    /// The class is abstract, so any SessionState value is a subclass instance. KnownType and
    /// XmlInclude name StudentSession and MenuModeSession so both serializers can record and
    /// restore which subclass was sent. A new subclass must be added to both lists.
    /// </summary>
    [DataContract]
    [KnownType(typeof(StudentSession))]
    [KnownType(typeof(MenuModeSession))] 
    [XmlInclude(typeof(StudentSession))]
    [XmlInclude(typeof(MenuModeSession))]
    public abstract class SessionState
    {
        /// <summary>
        /// Public fields rather than properties; DataMember applies to fields as well, so both
        /// fields are serialized.
        /// </summary>
        [DataMember]
        public ActivitySpecificBase[] CurrentlyPlayingActivitySpecificCollection;

        [DataMember]
        public int ClientMaxSupportedDataSet;

        /// <summary>
        /// The member names of these nested enums are the exact text that FeatureIDStr and
        /// PlatformStr write and parse.
        /// </summary>
        public enum ProductFeature { English, Spanish };
        /// <summary>
        /// Member names, including Sliverlight, are written verbatim by PlatformStr, so renaming a
        /// member changes the serialized text and how older text is parsed.
        /// </summary>
        public enum ClientPlatform { Sliverlight, Unity };



        [DataMember]
        public byte[] Token { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change CurrentlyPlayingActivity [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Activity? CurrentlyPlayingActivity { get; set; }

        /// <summary>
        /// This property is already a string, so its companion CurrentlyPlayingDataSetStr is a
        /// plain pass-through and both data members carry identical text.
        /// </summary>
        [DeprecatedSharedCode("Change CurrentlyPlayingDataSet [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        [DataMember]
        public string CurrentlyPlayingDataSet { get; set; }

        [DeprecatedSharedCode("Change FirstLanguage [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        [DataMember]
        public FirstLanguage FirstLanguage { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change WrittenLanguage [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public WrittenLanguage WrittenLanguage { get; set; }

        [DeprecatedSharedCode("Change LaguageSupportOption [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        [DataMember]
        public LanguageSupportOptions LanguageSupportOption { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change PrintOption [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public PrintOption PrintOption { get; set; }

        [DataMember]
        public bool ClientHasPrinter { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change FeatureID [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public ProductFeature FeatureID { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change Platform [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/19/2014", "13.5.34.17")]
        public ClientPlatform Platform { get; set; }

        /// <summary>
        /// Both activity arrays have XmlIgnore and no DataMember, so they travel only as the string
        /// arrays ClientSupportedActivitiesStr and ClientUnsupportedActivitiesStr.
        /// </summary>
        [XmlIgnore]
        public Activity[] ClientSupportedActivities { get; set; }

        [XmlIgnore]
        public Activity[] ClientUnsupportedActivities { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string CurrentlyPlayingActivityStr
        {
            // No current activity becomes a null string, and a null string restores no activity
            // without reaching the converter.
            get { return (CurrentlyPlayingActivity != null) ? CurrentlyPlayingActivity.ToString() : null; }
            set { CurrentlyPlayingActivity = (value != null) ? StringToEnumHelper.Convert<Activity>(value) : (Activity?)null; }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string CurrentlyPlayingDataSetStr
        {
            // No conversion happens, because CurrentlyPlayingDataSet is itself a string.
            get { return CurrentlyPlayingDataSet; }
            set { CurrentlyPlayingDataSet = value; }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string FirstLanguageStr
        {
            get { return FirstLanguage.ToString(); }
            set { FirstLanguage = StringToEnumHelper.Convert<FirstLanguage>(value); }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string WrittenLanguageStr
        {
            get { return WrittenLanguage.ToString(); }
            set { WrittenLanguage = StringToEnumHelper.Convert<WrittenLanguage>(value); }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string LanguageSupportOptionStr
        {
            get { return LanguageSupportOption.ToString(); }
            set { LanguageSupportOption = StringToEnumHelper.Convert<LanguageSupportOptions>(value); }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string PrintOptionStr
        {
            get { return PrintOption.ToString(); }
            set { PrintOption = StringToEnumHelper.Convert<PrintOption>(value); }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string FeatureIDStr
        {
            get { return FeatureID.ToString(); }
            set { FeatureID = StringToEnumHelper.Convert<ProductFeature>(value); }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string PlatformStr
        {
            get { return Platform.ToString(); }
            set { Platform = StringToEnumHelper.Convert<ClientPlatform>(value); }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string[] ClientSupportedActivitiesStr
        {
            get
            {
                // Each Activity is turned into its name in the same order. A two-element array
                // yields a two-element string array, and a null array yields null rather than an
                // empty array, so null and empty stay distinguishable.
                return (ClientSupportedActivities != null) ? ClientSupportedActivities.Select(a => a.ToString()).ToArray() : null;
            }
            set
            {
                // The array overload of StringToEnumHelper.Convert is reached only for non-null
                // input; a null string array clears the property.
                ClientSupportedActivities = value == null ? null : StringToEnumHelper.Convert<Activity>(value);
            }
        }

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string[] ClientUnsupportedActivitiesStr
        {
            get
            {
                // Same mapping as ClientSupportedActivitiesStr: element-by-element names in order,
                // with null kept as null.
                return (ClientUnsupportedActivities != null) ? ClientUnsupportedActivities.Select(a => a.ToString()).ToArray() : null;
            }
            set
            {
                // Null clears the property; otherwise the array overload converts every name back
                // to an Activity.
                ClientUnsupportedActivities = value == null ? null : StringToEnumHelper.Convert<Activity>(value);
            }
        }

        #endregion

        [DataMember]
        public string ClientVersion { get; set; }
		
        /// <summary>
        /// MemberwiseClone keeps the runtime type, so calling this on a StudentSession returns a
        /// StudentSession cast to the base. Value-type members are copied, but arrays such as
        /// Token, the activity arrays and CurrentlyPlayingActivitySpecificCollection, and
        /// TestResults on a StudentSession, stay shared with the original. Changing an element
        /// through the copy therefore changes it in both.
        /// </summary>
        public SessionState GetShallowCopy()
        {
            return (SessionState)MemberwiseClone();
        }
    }

    [DataContract]
    public class MenuModeSession : SessionState
    {
        [DataMember]
        public int TimesThrough { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change ContentLevel [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/19/2014", "13.5.34.17")]
        public ContentLevel ContentLevel { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string ContentLevelStr
        {
            // Like the base class's companions, this writes ContentLevel a second time as its name
            // and parses the name back into the same property.
            get { return ContentLevel.ToString(); }
            set { ContentLevel = StringToEnumHelper.Convert<ContentLevel>(value); }
        }

        #endregion

    }

    [DataContract]
    public class StudentSession : SessionState
    {
        [DataMember]
        public string StudentName { get; set; }

        [DataMember]
        public string NickName { get; set; }

        [DataMember]
        public bool Authenticated { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change LastReviewMenuContentLevel [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public ContentLevel LastReviewMenuContentLevel { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public SerializableTimeSpan PrescribedTime { get; set; }

        [DataMember]
        public SerializableTimeSpan ElapsedTime { get; set; }

        [DataMember]
        public string SessionHistory { get; set; }

        [DataMember]
        public long? SessionId { get; set; }

        [DataMember]
        public bool IsSimSession { get; set; }

        /// <summary>
        /// A reference member, so a shallow copy made through GetShallowCopy shares this object
        /// with the original session.
        /// </summary>
        [DataMember]
        public TestSectionInstance TestResults { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string LastReviewMenuContentLevelStr
        {
            get { return LastReviewMenuContentLevel.ToString(); }
            set { LastReviewMenuContentLevel = StringToEnumHelper.Convert<ContentLevel>(value); }
        }

        #endregion

    }

    /// <summary>
    /// This class and the three that follow have no serialization attributes. They expose only
    /// public read/write properties, so the serializers' default handling writes every property.
    /// </summary>
    public class ScoringData
    {
        public MasteryData[] MasteryDataCollection { get; set; }

        public PercentageData[] PercentageDataCollection { get; set; }

        public int OverrideCorrectCount { get; set; }
    }

	public class MasteryData
	{
		public string SkillName { get; set; }

		public bool Mastered { get; set; }

		public ResponseData[] Responses { get; set; }
	}

	public class ResponseData
	{
		/// <summary>
		/// All three values are short, so each is limited to the range -32768 to 32767.
		/// </summary>
		public short Response { get; set; }

		public short AttemptNumber { get; set; }

		public short QuestionNumber { get; set; }
	}

    public class PercentageData
    {
        public string SkillName { get; set; }

        public short NumCorrect { get; set; }

        public short NumPossible { get; set; }

		public ResponseData[] Responses { get; set; }
    }

    /// <summary>
    /// Empty abstract marker base. Its only job is to list the four subclasses so arrays typed as
    /// ActivitySpecificBase can hold and round-trip any of them.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ActivityMenuChoice))]
    [KnownType(typeof(ActivitySpecificData))]
    [KnownType(typeof(RecordingData))]
    [KnownType(typeof(ReviewMenuEnabledActivitySection))]
    [XmlInclude(typeof(ActivityMenuChoice))]
    [XmlInclude(typeof(ActivitySpecificData))]
    [XmlInclude(typeof(RecordingData))]
    [XmlInclude(typeof(ReviewMenuEnabledActivitySection))]
    public abstract class ActivitySpecificBase { }

    [DataContract]
    public class ActivityMenuChoice : ActivitySpecificBase
    {
        /// <summary>
        /// These member names are the text written and parsed by ActionStr.
        /// </summary>
        public enum Actions { ActivitySelected, SelectedDifferentReviewActivity, GoOn }

        [DataMember]
        [DeprecatedSharedCode("Change Action [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Actions Action { get; set; }

        [DataMember]
        public ActivityMenuActivitySelection ActivitySelection { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string ActionStr
        {
            get { return Action.ToString(); }
            set { Action = StringToEnumHelper.Convert<Actions>(value); }
        }

        #endregion
    }

    [DataContract]
    public class ActivityMenuActivitySelection
    {
        [DataMember]
        public string ActivityName { get; set; }

        [DataMember]
        public short DataSet { get; set; }

        /// <summary>
        /// Typed as the concrete ActivitySpecificData rather than the base, so only name/value
        /// entries can appear in this array.
        /// </summary>
        [DataMember]
        public ActivitySpecificData[] ActivitySpecificDataCollection { get; set; }
    }

    [DataContract]
    public class ActivitySpecificData : ActivitySpecificBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    [DataContract]
    public class ActivitySavedData
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }
        
    }

    /// <summary>
    /// Entries live in a private list hidden from both serializers; the array property is what gets
    /// serialized. The getter builds a new array on every call, so editing the returned array does
    /// not change the section, and entries must be added through Add. The setter copies its input
    /// into a new list, so a null assignment throws ArgumentNullException from the List
    /// constructor.
    /// </summary>
    public class ReviewMenuEnabledActivitySection : ActivitySpecificBase
    {
        [IgnoreDataMember][XmlIgnore]
        private List<ReviewMenuEnabledActivity> _rmeaList = new List<ReviewMenuEnabledActivity>();
        public ReviewMenuEnabledActivity[] ReviewMenuEnabledActivityCollection
        {
            get { return _rmeaList.ToArray(); }
            set { _rmeaList = new List<ReviewMenuEnabledActivity>(value); }
        }
        /// <summary>
        /// Appends without any duplicate check; the same object can be added more than once.
        /// </summary>
        public void Add(ReviewMenuEnabledActivity rmea)
        {
            _rmeaList.Add(rmea);
        }
    }

    /// <summary>
    /// Uses the same private-list-behind-array pattern as ReviewMenuEnabledActivitySection: reads
    /// return a snapshot array, and writes replace the list with a copy.
    /// </summary>
    public class ReviewMenuEnabledActivity
    {
        [IgnoreDataMember][XmlIgnore]
        private List<ReviewMenuEnabledDataSet> _rmedList = new List<ReviewMenuEnabledDataSet>();
        public ReviewMenuEnabledDataSet[] ReviewMenuEnabledDataSetsCollection
        {
            get { return _rmedList.ToArray(); }
            set { _rmedList = new List<ReviewMenuEnabledDataSet>(value); }
        }
        public void Add(ReviewMenuEnabledDataSet rmed)
        {
            _rmedList.Add(rmed);
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// The same list-behind-array pattern again; changes made to the array returned by the getter
    /// are not kept, so entries must go through Add.
    /// </summary>
    public class ReviewMenuEnabledDataSet
    {
        [XmlIgnore][IgnoreDataMember]
        private List<ActivitySpecificSection> _assList = new List<ActivitySpecificSection>();
        public ActivitySpecificSection[] ReviewMenuActivitySpecificCollection
        {
            get { return _assList.ToArray(); }
            set { _assList = new List<ActivitySpecificSection>(value); }
        }
        public void Add(ActivitySpecificSection ass)
        {
            _assList.Add(ass);
        }

        public int Num { get; set; }
    }

    /// <summary>
    /// Wraps one SerializableDictionary of string keys and values. Add and the indexer both forward
    /// to it, and ActivitySpecific hands out that same instance rather than a copy, so changes
    /// through any of the three are seen by the others.
    /// </summary>
    public class ActivitySpecificSection
    {
        [IgnoreDataMember][XmlIgnore]
        private SerializableDictionary _actSpec = new SerializableDictionary();

        public void Add(string key, string value)
        {
            _actSpec.Add(key, value);
        }

        public string this[string str]
        {
            get { return _actSpec[str]; }
            set { _actSpec[str] = value; }
        }

        /// <summary>
        /// This is the member the serializers write. Assigning it replaces the dictionary that Add
        /// and the indexer work on.
        /// </summary>
        public SerializableDictionary ActivitySpecific 
        {
            get { return _actSpec; }
            set { _actSpec = value; }
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for any other type. A null obj casts to null,
            // and the next line then throws NullReferenceException.
            var other = (ActivitySpecificSection)obj;
            // Orders two sections by their canonical strings using string.CompareTo, which
            // compares under the current culture.
            return ComparisonHelper().CompareTo(other.ComparisonHelper());
        }

        private string ComparisonHelper()
        {
            StringBuilder strBuilder = new StringBuilder();
            // Keys are visited in sorted order, so insertion order does not affect the result.
            // Each key is appended followed by a comma and its value, with nothing between pairs.
            // For example, {b:"2", a:"1"} becomes "a,1b,2".
            foreach (var key in _actSpec.Keys.OrderBy(x => x)) { strBuilder.Append(key + "," + _actSpec[key]); }
            return strBuilder.ToString();
        }
    }

    /// <summary>
    /// A concrete base. KnownType and XmlInclude let a MediaLocation-typed element or array carry
    /// an AudioLocation and be read back as one.
    /// </summary>
    [DataContract]
    [KnownType(typeof(AudioLocation))]
    [XmlInclude(typeof(AudioLocation))]
    public class MediaLocation
    {
        [DataMember]
        public int Priority { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string URL { get; set; }
    }

    [DataContract]
    public class AudioLocation : MediaLocation
    {
        [DataMember]
        [DeprecatedSharedCode("Change Language [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public FirstLanguage? Language { get; set; }

        #region Store enum data as string data

        /// <summary>
        /// Implements serialization hack until Unity supports XmlIgnore attribute.
        /// </summary>
        [DataMember]
        public string LanguageStr
        {
            // Only audio entries carry a language. No language becomes a null string, and a set
            // language is written as its name.
            get { return (Language != null) ? Language.ToString() : null; }
            // A null string leaves Language without a value; any other string is converted through
            // StringToEnumHelper.Convert and wrapped as a nullable.
            set { Language = (value != null) ? StringToEnumHelper.Convert<FirstLanguage>(value) : (FirstLanguage?)null; }
        }

        #endregion
    }

    /// <summary>
    /// Unattributed, so all four arrays are serialized by default. Only the audio array is typed
    /// AudioLocation[], so only its entries carry a Language; the other three use the base
    /// MediaLocation.
    /// </summary>
    public class MediaCollection
    {
        public AudioLocation[] AudioMediaCollection { get; set; }

        public MediaLocation[] VideoMediaCollection { get; set; }

        public MediaLocation[] GraphicMediaCollection { get; set; }

        public MediaLocation[] AnimationMediaCollection { get; set; }
    }
    #endregion Data structures (including those that support serialization)
}
