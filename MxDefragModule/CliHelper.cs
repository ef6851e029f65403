using System;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

internal class CliHelper
{
    public CliHelper()
    {
    }

    /// <summary>
    /// Registers Do as soon as the module is loaded, before any of its code runs.
    /// </summary>
    [ModuleInitializer]
    internal static void Register()
    {
        AppDomain.CurrentDomain.AssemblyResolve += new CliHelper().Do;
    }

    /// <summary>
    /// Loads a missing assembly from this assembly's folder. Any version or culture after the first
    /// comma is dropped, so "Foo, Version=1.0" loads Foo.dll. Null when no such file is there.
    /// </summary>
    public Assembly Do(object sender, ResolveEventArgs args)
    {
        string dll = Assembly.GetExecutingAssembly().Location;
        dll = Path.GetDirectoryName(dll);

        int comma = args.Name.IndexOf(',');
        string assembly = (comma >= 0 ? args.Name.Substring(0, comma) : args.Name) + ".dll";

        dll = Path.Combine(dll, assembly);

        return File.Exists(dll) ? Assembly.LoadFrom(dll) : null;
    }
}
