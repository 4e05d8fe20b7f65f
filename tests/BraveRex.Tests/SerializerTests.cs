using System.Runtime.Serialization;
using BraveRex.Serialize;
using Xunit;

namespace BraveRex.Tests
{
    public class SerializerTests
    {
        // VersionInfo's constructor asks Workspace for the running program, which a test host is
        // not; ProjectBase needs the protected string table. So the read's gate is checked alone.
        static VersionInfo Version(AppType type, int major, int minor, uint file)
        {
            var v = (VersionInfo)FormatterServices.GetUninitializedObject(typeof(VersionInfo));
            v.ApplicationType = type;
            v.ApplicationVersion = new VersionInfo.Version(major, minor);
            v.FileVersion = file;
            return v;
        }

        [Fact]
        public void ReadRefusesAnotherApplicationOrANewerVersion()
        {
            var reactor = new DeserializationReactor(Version(AppType.EC7FD, 7, 1, 3));
            Assert.False(reactor.IsSameApplicationType);
            Assert.False(reactor.IsFutureVersion);

            reactor.ReadedVersion = Version(AppType.EC7FD, 7, 0, 3);
            Assert.True(reactor.IsSameApplicationType);
            Assert.False(reactor.IsFutureVersion);

            reactor.ReadedVersion = Version(AppType.EC7FD, 7, 2, 3);
            Assert.True(reactor.IsFutureVersion);
            reactor.ReadedVersion = Version(AppType.EC7FD, 6, 9, 4);
            Assert.True(reactor.IsFutureVersion);
            reactor.ReadedVersion = Version(AppType.EC3SE, 7, 1, 3);
            Assert.False(reactor.IsSameApplicationType);
        }
    }
}
