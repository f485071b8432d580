/*
 * Extends User with a data-contract record of account details and institution identity. Role and
 * Language are non-nullable enums, each paired with a string property that reads the enum's
 * ToString text and writes by parsing through Common.StringToEnumHelper.Convert. Both members of
 * each pair are data members and share one stored value.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using Imagine.Common.Attributes;

namespace Imagine.Business.Model
{
    [DataContract]
    public class UserEx : User // introducing string version of enums while keep User.cs unchanged
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change Role [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Data.Runtime.UserType Role { get; set; }

        [DataMember]
        [DeprecatedSharedCode("Change Language [DataMember] attribute to [XmlIgnore] to remove direct enum serialization.", "5/12/2014", "13.3.26.2")]
        public Data.Runtime.WrittenLanguage Language { get; set; }

        /// <summary>
        /// Holds the hash as raw bytes; this class does not compute or check it.
        /// </summary>
        [DataMember]
        public byte[] PasswordHash { get; set; }

        [DataMember]
        public bool WindowsAuthentication { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public bool IsBuiltInAdmin { get; set; }

        [DataMember]
        public Guid UniqueID { get; set; }

        [DataMember]
        public Guid InstitutionUniqueID { get; set; }

        [DataMember]
        public string InstitutionName { get; set; }

        [DataMember]
        public string SsoID { get; set; }

        /// <summary>
        /// Added primarily for import/export, to simplify translation between strings and enums.
        /// </summary>
        [DataMember]
        public string RoleStr
        {
            get
            {
                // Role is non-nullable, so this getter never returns null; an unset Role gives the
                // text of the enum's default value.
                return Role.ToString();
            }
            set
            {
                // Unlike the nullable pairs in StudentEx, there is no null branch: a null string
                // goes straight to Convert.
                Role = Common.StringToEnumHelper.Convert<Data.Runtime.UserType>(value);
            }
        }

        /// <summary>
        /// Added primarily for import/export, to simplify translation between strings and enums.
        /// </summary>
        [DataMember]
        public string LanguageStr
        {
            get
            {
                return Language.ToString();
            }
            set
            {
                // Same pattern as RoleStr: no null branch, and the parsed value replaces Language
                // outright.
                Language = Common.StringToEnumHelper.Convert<Data.Runtime.WrittenLanguage>(value);
            }
        }
    }
}
