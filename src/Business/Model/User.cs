using System.Runtime.Serialization;

namespace Imagine.Business.Model
{
    /// <summary>
    /// Base of UserEx; a data contract, as its subtype is.
    /// </summary>
    [DataContract]
    public class User { }
}
