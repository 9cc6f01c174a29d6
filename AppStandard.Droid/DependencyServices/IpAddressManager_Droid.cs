/*
 * Reports one IP address of the device by resolving its own host name through System.Net.Dns.
 */
using System.Net;
using AppStandard.Interfaces;
using AppStandard.Droid;
using AppStandard.Droid.DependencyServices;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

[assembly: Xamarin.Forms.Dependency(typeof(IpAddressManager_Droid))]
namespace AppStandard.Droid.DependencyServices
{
    public class IpAddressManager_Droid : IIpAddressManager
    {
        public IpAddressManager_Droid()
        {
        }

        public string GetIpAddress()
        {
            IPAddress[] localIPs = Dns.GetHostAddresses(Dns.GetHostName());
            if (localIPs == null)
                return null;

            // Only the first resolved address is returned, so which one you get depends on the
            // resolver's ordering.
            return localIPs[0]?.ToString();
        }
    }
}
