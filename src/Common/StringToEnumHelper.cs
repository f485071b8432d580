using System;

namespace Imagine.Common
{
    /// <summary>
    /// Reads back the enum names that the ...Str properties write with ToString().
    /// </summary>
    public static class StringToEnumHelper
    {
        public static T Convert<T>(string value) where T : struct, Enum
        {
            // IsDefined matches exact member names only, so "1" is refused even though Enum.Parse
            // alone would map it to a member.
            if (!Enum.IsDefined(typeof(T), value))
            {
                throw new ArgumentException(string.Format("'{0}' is not a name of {1}.", value, typeof(T).Name), "value");
            }
            return (T)Enum.Parse(typeof(T), value);
        }

        public static T[] Convert<T>(string[] values) where T : struct, Enum
        {
            // The first bad name throws, and no partial array is returned.
            return Array.ConvertAll(values, Convert<T>);
        }
    }
}
