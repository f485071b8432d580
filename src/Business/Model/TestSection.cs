namespace Imagine.Business.Model
{
    /// <summary>
    /// The test section that ActivityResultInfo hands the client.
    /// </summary>
    public class TestSection { }

    /// <summary>
    /// The results of a test section that a StudentSession carries.
    /// </summary>
    public class TestSectionInstance { }
}
