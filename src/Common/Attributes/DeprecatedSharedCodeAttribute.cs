using System;

namespace Imagine.Common.Attributes
{
    /// <summary>
    /// Marks shared code that is to be changed or removed: what to do, when it was marked and in which version.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public class DeprecatedSharedCodeAttribute : Attribute
    {
        /// <summary>
        /// The date and version are kept as the strings given; nothing parses or checks them.
        /// </summary>
        public DeprecatedSharedCodeAttribute(string message, string date, string version)
        {
            Message = message;
            Date = date;
            Version = version;
        }

        public string Message { get; private set; }

        public string Date { get; private set; }

        public string Version { get; private set; }
    }
}
