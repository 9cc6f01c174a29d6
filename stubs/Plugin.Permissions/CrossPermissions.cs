// Stand-in for the Plugin.Permissions package (not served here): only the members AppStandard calls.
// The phone here is one whose user allows every request, so each permission is granted.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();
    }

    public class PermissionsImplementation
    {
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            return Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => PermissionStatus.Granted));
        }

        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public bool OpenAppSettings()
        {
            // Plugin.Permissions opens the app's page in the device settings; this stub only
            // prints a line and reports true.
            Console.WriteLine("[app settings opened]");
            return true;
        }
    }

    public class CameraPermission
    {
    }

    public class StoragePermission
    {
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Camera,
        Contacts,
        Photos
    }

    public enum PermissionStatus
    {
        Denied,
        Granted
    }
}
