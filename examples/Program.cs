/*
 * Builds one next-activity request and sends it through DataContractSerializer and then
 * XmlSerializer, each into its own MemoryStream, reading it back and printing the copy. Print
 * reads the copy's fields through fixed casts and positions, so it works only for requests shaped
 * like this one.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Imagine.Business.Model;
using Imagine.Common.Util;
using Imagine.Data.Runtime;

// Builds a next-activity request, writes it with both serializers, reads it back and prints what came back.
var request = new GetNextActivityInfo
{
    SessionState = new StudentSession
    {
        StudentName = "Ana Ruiz",
        FirstLanguage = FirstLanguage.Spanish,
        PrescribedTime = new SerializableTimeSpan { Value = TimeSpan.FromMinutes(30) },
        ElapsedTime = new SerializableTimeSpan { Value = TimeSpan.FromMinutes(12) }
    },
    CompletedActivityData = new CompletedActivityData
    {
        ActivityElapsedTime = new SerializableTimeSpan { Value = TimeSpan.FromSeconds(95) },
        ScoringData = new ScoringData { PercentageDataCollection = new[] { new PercentageData { SkillName = "Vowels", NumCorrect = 4, NumPossible = 5 } } }
    },
    ActivitySpecifics = new ActivitySpecificBase[] { new ActivitySpecificData { Name = "mode", Value = "practice" } }
};

using (var stream = new MemoryStream())
{
    var contract = new DataContractSerializer(typeof(GetNextActivityInfo));
    contract.WriteObject(stream, request);
    // Writing leaves the stream at its end; rewinding lets the read start at the first byte
    // instead of finding nothing to read.
    stream.Position = 0;
    Print("DataContractSerializer", (GetNextActivityInfo)contract.ReadObject(stream));
}

using (var stream = new MemoryStream())
{
    var xml = new XmlSerializer(typeof(GetNextActivityInfo));
    xml.Serialize(stream, request);
    stream.Position = 0;
    Print("XmlSerializer", (GetNextActivityInfo)xml.Deserialize(stream));
}

static void Print(string serializer, GetNextActivityInfo back)
{
    // The casts throw InvalidCastException for any other session or activity-specific subtype, and
    // the [0] indexes need at least one entry in each array.
    var session = (StudentSession)back.SessionState;
    var score = back.CompletedActivityData.ScoringData.PercentageDataCollection[0];
    var specific = (ActivitySpecificData)back.ActivitySpecifics[0];
    // Times print through SerializableTimeSpan.Value, but on the wire they travel as Ticks, so 95
    // seconds goes as 950,000,000.
    Console.WriteLine($"{serializer}: {session.StudentName} ({session.FirstLanguageStr}), {session.ElapsedTime.Value} of {session.PrescribedTime.Value}; " +
        $"activity took {back.CompletedActivityData.ActivityElapsedTime.Value}, {score.SkillName} {score.NumCorrect}/{score.NumPossible}; {specific.Name}={specific.Value}");
}
