namespace Sellario.IdentificationDevices
{
    /// <summary>
    /// Kinds of identification device. Each name is the class name of an IReaderDevice
    /// implementation (the IdentificationDevice setting holds it) and each value is the
    /// IdentificationAttributes.identificationType of its data.
    /// </summary>
    public enum DeviceType
    {
    }
}
