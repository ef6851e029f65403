// Plays the tray program that loads the defrag module, and a caller of TortaZa.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using MxTrayPlugIn;
using TortaZa;
using TortaZa.Systeminternal;

/// <summary>
/// Main picks a command from the first argument. The three analysis commands hand a zeroed wrapper
/// to Module1 and then read back the report pointer that Module1 stores at offset 4 of it. The
/// geometry command calls libparted directly through the two imports below.
/// </summary>
internal static unsafe class Program
{
    [DllImport("libparted.so.2")]
    private static extern IntPtr ped_device_get(string path);

    [DllImport("libparted.so.2")]
    private static extern IntPtr ped_disk_new(IntPtr device);

    private static int Main(string[] args)
    {
        // default zeroes all 12 bytes, so the report pointer at offset 4 starts out null, and
        // Print treats a pointer that stays null as no report.
        MxDefragModuleWrapper wrapper = default;
        // A missing first argument becomes null, which matches no case and falls through to the
        // usage line.
        switch (args.Length > 0 ? args[0] : null)
        {
            case "analyze":
                Module1.Analyze(&wrapper);
                return Print(&wrapper);
            case "analyze-system":
                Module1.AnalyzeSystemDrive(&wrapper);
                return Print(&wrapper);
            case "defrag-system":
                Module1.DefragSystemDrive(&wrapper);
                return 0;
            // The guard sends a bare "geometry" to the usage line instead of failing when it reads
            // args[1].
            case "geometry" when args.Length > 1:
                return Geometry(args[1]);
            default:
                Console.Error.WriteLine("usage: Example analyze | analyze-system | defrag-system | geometry IMAGE");
                // The exit codes are 0 for success, 1 for no report or a DrivePackageException,
                // and 2 for bad usage.
                return 2;
        }
    }

    /// <summary>
    /// The report that Module1 keeps at byte offset 4 of the wrapper.
    /// </summary>
    internal static Helper* Report(MxDefragModuleWrapper* wrapper)
    {
        // Reads a pointer-sized value at byte 4 of the 12-byte wrapper. With 8-byte pointers it
        // spans bytes 4 through 11, which ends exactly at the wrapper's last byte.
        return *(Helper**)((byte*)wrapper + 4);
    }

    /// <summary>
    /// The results that a report holds.
    /// </summary>
    internal static List<Result> Results(Helper* report)
    {
        // Turns the handle that InitHelper allocated with GCHandle.Alloc back into the list it
        // holds.
        return (List<Result>)GCHandle.FromIntPtr(report->Results).Target;
    }

    private static int Print(MxDefragModuleWrapper* wrapper)
    {
        Helper* report = Report(wrapper);
        if (report == null)
        {
            Console.Error.WriteLine("No drive could be analyzed.");
            return 1;
        }
        foreach (Result result in Results(report))
        {
            Console.WriteLine($"{result.Drive}: fragmentation score {result.Fragmentation}");
        }
        return 0;
    }

    /// <summary>
    /// Opens an image with libparted and reads its partition table.
    /// </summary>
    internal static NativeLinuxPedDisk OpenDisk(string image)
    {
        // A zero pointer here means libparted could not open the path, as with a file that does
        // not exist.
        IntPtr device = ped_device_get(image);
        if (device == IntPtr.Zero)
        {
            throw new DrivePackageException(DrivePackageStatus.FileReadError);
        }
        // A zero pointer here means the device opened but no partition table was read from it.
        IntPtr disk = ped_disk_new(device);
        if (disk == IntPtr.Zero)
        {
            throw new DrivePackageException(DrivePackageStatus.ReadImageHeaderError);
        }
        return Marshal.PtrToStructure<NativeLinuxPedDisk>(disk);
    }

    private static int Geometry(string image)
    {
        try
        {
            NativeLinuxPedDevice device = OpenDisk(image).Device;
            // Size is the length in sectors times the sector size, computed as a long. For the 1
            // MiB test image that is 2048 × 512 = 1,048,576 bytes.
            IDiskGeometry geometry = new NativeLinuxDiskGeometry(MediaType.FixedMedia, device.Cylinders, (uint)device.Heads, (uint)device.Sectors, (uint)device.SectorSize, device.Length * device.SectorSize);
            Console.WriteLine($"{image}: {geometry.Cylinders} cylinders, {geometry.TracksPerCylinder} heads, {geometry.SectorsPerTrack} sectors per track, {geometry.BytesPerSector} bytes per sector, {geometry.Size} bytes");
            return 0;
        }
        catch (DrivePackageException e)
        {
            Console.Error.WriteLine(e.Message);
            return 1;
        }
    }
}
