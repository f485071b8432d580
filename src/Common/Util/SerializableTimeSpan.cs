using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Imagine.Common.Util
{
    /// <summary>
    /// A TimeSpan that both DataContractSerializer and XmlSerializer carry, as its ticks.
    /// </summary>
    [DataContract]
    public class SerializableTimeSpan
    {
        /// <summary>
        /// XmlIgnore leaves Ticks as the only member XmlSerializer writes.
        /// </summary>
        [XmlIgnore]
        public TimeSpan Value { get; set; }

        /// <summary>
        /// Only ticks travel: 95 seconds goes as 950000000, and Value is rebuilt from them exactly.
        /// </summary>
        [DataMember]
        public long Ticks
        {
            get { return Value.Ticks; }
            set { Value = new TimeSpan(value); }
        }
    }
}
