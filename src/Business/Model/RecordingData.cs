using System.Runtime.Serialization;

namespace Imagine.Business.Model
{
    /// <summary>
    /// The activity specific of a recording activity, one of the known subtypes of ActivitySpecificBase.
    /// </summary>
    [DataContract]
    public class RecordingData : ActivitySpecificBase { }
}
