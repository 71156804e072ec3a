using System;
using Xunit;

// Job 1 and 20: after login the client reads time through ServerClock, offset to the server's clock.
public class ServerClockTests
{
    [Fact]
    public void InitOffsetsEveryReadToTheServerTime()
    {
        long server = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
        ServerClock.Init(server);
        Assert.InRange(ServerClock.GetServerTimeSeconds() - server, 0, 2);
        Assert.InRange(ServerClock.ReadServerTime() - server, 0, 2);
        ServerClock.Init(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
    }
}
