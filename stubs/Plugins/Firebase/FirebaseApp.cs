// Stand-in for the Firebase SDK's app object: there is no device here, so its dependencies are
// reported available and nothing is fixed.
using System.Threading.Tasks;

namespace Firebase
{
    public enum LogLevel
    {
        Verbose,
        Debug,
        Info,
        Warning,
        Error,
        Assert,
    }

    public enum DependencyStatus
    {
        Available,
        UnavailableDisabled,
        UnavailableInvalid,
        UnavilableMissing,
        UnavailablePermission,
        UnavailableUpdating,
        UnavailableUpdaterequired,
        UnavailableOther,
    }

    public sealed class FirebaseApp
    {
        public static LogLevel LogLevel { get; set; }

        public static DependencyStatus CheckDependencies()
        {
            return DependencyStatus.Available;
        }

        public static Task<DependencyStatus> FixDependenciesAsync()
        {
            return Task.FromResult(CheckDependencies());
        }
    }
}
