namespace Sellario.IdentificationDevices
{
    /// <summary>
    /// Marks an identification device class that ReaderDeviceFactory finds by this name and
    /// creates by DeviceType.
    /// </summary>
    public interface IReaderDevice
    {
    }
}
