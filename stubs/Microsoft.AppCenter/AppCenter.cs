// Stand-in for the Microsoft.AppCenter packages (not served here): only the members AppStandard
// calls. Nothing is sent anywhere: tracked events and errors are printed to standard error.
using System;
using System.Linq;

namespace Microsoft.AppCenter
{
    public enum LogLevel
    {
        Verbose,
        Debug,
        Info,
        Warn,
        Error,
        Assert,
        None
    }

    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;

        public static void Start(string appSecret, params Type[] services)
        {
            if (LogLevel <= LogLevel.Info)
            {
                Console.Error.WriteLine("[AppCenter] started (local only): " + string.Join(", ", services.Select(s => s.Name)));
            }
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name)
        {
            Console.Error.WriteLine("[Analytics] " + name);
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception)
        {
            Console.Error.WriteLine("[Crashes] " + exception);
        }
    }
}

namespace Microsoft.AppCenter.Push
{
    // Only named as a service type in AppCenter.Start; there are no push messages here.
    public static class Push
    {
    }
}
