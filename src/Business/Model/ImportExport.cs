using System;

namespace Imagine.Business.Model
{
    public enum ImportExportFormat
    {
        Excel,
        ZIP,
        SIF
    }
    /// <summary>
    /// Values combine bitwise: StrugglingReader | StudentWithDisabilities is 3.
    /// </summary>
    [Flags]
    public enum StudentType
    {
        EnglishLearner = 0 << 0, // This will return 0
        StrugglingReader = 1 << 0, // This will return 1
        StudentWithDisabilities = 1 << 1 // This will return 2
    }
}
