/*
 * These tests check DrivePackageException messages, the status round trip of NativeIoStatusBlock,
 * and OpenDisk run against libparted on temporary images. A known cause is expected to take its
 * message from the resources, and any other cause to give its enum name or number. The image tests
 * write 1 MiB files and delete them in finally blocks.
 */
using System;
using System.IO;
using TortaZa;
using TortaZa.Properties;
using TortaZa.Systeminternal;
using Xunit;

public class TortaZaTests
{
    [Fact]
    public void MessageIsTheResourceTextOrTheStatus()
    {
        // An inner exception does not change the message.
        Assert.Equal(Resources.FileReadError, new DrivePackageException(DrivePackageStatus.FileReadError, new IOException()).Message);
        Assert.Equal(Resources.ReadImageHeaderError, new DrivePackageException(DrivePackageStatus.ReadImageHeaderError).Message);
        Assert.Equal("Unknown", new DrivePackageException(DrivePackageStatus.Unknown).Message);
        // 42 is not a defined member, so the enum's ToString gives the digits "42".
        Assert.Equal("42", new DrivePackageException((DrivePackageStatus)42).Message);
    }

    [Theory]
    [InlineData(0x00000000u)]
    [InlineData(0xC0000001u)]
    public void IoStatusBlockGivesBackItsStatus(uint status)
    {
        Assert.Equal((NtStatusEnum)status, new NativeIoStatusBlock((NtStatusEnum)status).Status);
        // Widening through long keeps 0xC0000001 as the positive value 3221225473 when it goes
        // into the IntPtr.
        Assert.Equal((NtStatusEnum)status, new NativeIoStatusBlock(new IntPtr((long)status)).Status);
    }

    [Fact]
    public void PedDiskGivesItsDevice()
    {
        string image = Path.GetTempFileName();
        byte[] bytes = new byte[1024 * 1024];
        // These are the bytes 0x55 0xAA at the end of the first 512-byte sector. Without them,
        // ped_disk_new returns zero, as the next test shows.
        bytes[510] = 0x55;
        bytes[511] = 0xAA;
        File.WriteAllBytes(image, bytes);
        try
        {
            NativeLinuxPedDevice device = Program.OpenDisk(image).Device;

            Assert.Equal(image, device.Path);
            Assert.Equal(512, device.SectorSize);
            // 1024 × 1024 bytes divided by 512 bytes per sector gives 2048 sectors.
            Assert.Equal(2048, device.Length);
            Assert.Equal(2048, device.Cylinders * device.Heads * device.Sectors);
        }
        finally
        {
            File.Delete(image);
        }
    }

    [Fact]
    public void OpenDiskThrowsTheCause()
    {
        string image = Path.GetTempFileName();
        File.WriteAllBytes(image, new byte[1024 * 1024]);
        try
        {
            // The image is all zeros, so the device opens but its header cannot be read.
            Assert.Equal(DrivePackageStatus.ReadImageHeaderError, Assert.Throws<DrivePackageException>(() => Program.OpenDisk(image)).ExceptionCause);
        }
        finally
        {
            File.Delete(image);
        }
        // The file with this name was never created, so ped_device_get fails and the cause is
        // FileReadError.
        Assert.Equal(DrivePackageStatus.FileReadError, Assert.Throws<DrivePackageException>(() => Program.OpenDisk(image + ".missing")).ExceptionCause);
    }
}
