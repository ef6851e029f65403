using System.Runtime.InteropServices;

    /// <summary>
    /// The native wrapper that the tray program holds; Module1 keeps its report pointer at byte
    /// offset 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct MxDefragModuleWrapper
    {
    }
