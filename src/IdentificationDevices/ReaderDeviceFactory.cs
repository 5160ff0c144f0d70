/*
 * Picks and instantiates an identification reader device. On first use, the ReaderDevices property
 * fills a static type list by scanning every assembly from AppUtil.GetAssemblies for types that
 * ReflectionUtil.Implements accepts as IReaderDevice. Create() reads the device name from the
 * "IdentificationDevice" config key, parses it into DeviceType, and finds the scanned type whose
 * simple name equals that enum name. It then builds that type with Activator.CreateInstance.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Sellario;

namespace Sellario.IdentificationDevices
{
    public static class ReaderDeviceFactory
    {
        private static List<System.Type> _readerDevices;

        private static List<System.Type> ReaderDevices
        {
            get 
            {
                // The list is assigned before AddAvailableDevices runs, because that method adds
                // through this same property; with the order swapped, each access would start
                // another scan and recurse.
                if (_readerDevices == null)
                {
                    _readerDevices = new List<Type>();
                    AddAvailableDevices();
                }

                return _readerDevices;
            }
        }

        private static void AddAvailableDevices()
        {
            //now we try to find any IReaderDevice implementation in the assemblies and we add it to the list
            foreach (Assembly assembly in AppUtil.GetAssemblies())
            {
                // GetTypes throws if some types in an assembly cannot be loaded, and that stops
                // the whole scan.
                Type[] types = assembly.GetTypes();
                foreach (Type type in types)
                {
                    if (ReflectionUtil.Implements(type, "IReaderDevice"))
                    {
                        ReaderDevices.Add(type);
                    }
                }
            }
        }

        private static Type GetDeviceType(DeviceType deviceType)
        {
            foreach (Type type in ReaderDevices)
            {
                // Matching uses the type's simple name with no namespace. If two scanned types
                // share a name, the one found first wins.
                if (deviceType.ToString() == type.Name)
                {
                    return type;
                }
            }

            return null;
        }

        public static DeviceType GetDeviceType()
        {
            string deviceName = DatabaseApp.Global.Config["IdentificationDevice"];
            // A missing or empty setting falls through to the exception below. A name that is not
            // a DeviceType member makes Enum.Parse throw an ArgumentException.
            if (!string.IsNullOrEmpty(deviceName))
                return (DeviceType)Enum.Parse(typeof(DeviceType), deviceName);

            throw new IdentificationDeviceException("No device found in config file");
        }
        public static IReaderDevice Create()
        {
            return Create(GetDeviceType());
        }

        public static IReaderDevice Create(DeviceType deviceType)
        {
            Type type = GetDeviceType(deviceType);
            if (type == null)
                throw new IdentificationDeviceException(deviceType + " is not installed");

            // With "as", a type that cannot be cast to IReaderDevice gives null rather than an
            // exception.
            return Activator.CreateInstance(type) as IReaderDevice;
        }
    }
}
