/*
 * Platform hook that returns the device's IP address as a string.
 */
using System;

namespace AppStandard.Interfaces
{
    public interface IIpAddressManager
    {
        String GetIpAddress();
    }
}
