namespace Formula.Core.Types
{
    /// <summary>
    /// BusType of MSFT_PhysicalDisk.
    /// </summary>
    public enum PhysicalDiskBusType
    {
        Unknown = 0,
        Scsi = 1,
        Atapi = 2,
        Ata = 3,
        Ieee1394 = 4,
        Ssa = 5,
        FibreChannel = 6,
        Usb = 7,
        Raid = 8,
        IScsi = 9,
        Sas = 10,
        Sata = 11,
        Sd = 12,
        Mmc = 13,
        Virtual = 14,
        FileBackedVirtual = 15,
        StorageSpaces = 16,
        Nvme = 17,
    }
}
