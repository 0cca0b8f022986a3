using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Src.Core.Framework.Net;
using Assets.Src.SG.System;
using SG.Tests.Framework;
using Xunit;

namespace SG.Tests.Net
{
    // NetDecoder takes the socket's reads as they come (NetService.ProcessReceive hands it each read).
    public class NetDecoderTests
    {
        [Fact]
        public void PackagesSplitOrJoinedAcrossReadsAreDecodedInOrderAndABrokenOneIsDropped()
        {
            byte[] a = ServerWire.Package(ServerWire.Answer(101, 110901, 0, "a", 1));
            byte[] b = ServerWire.Package(ServerWire.Answer(102, 110901, 3, null, 2));
            byte[] broken = a.Take(5).Concat(new byte[] { 0, 0, 0, 4, 0xFF, 0xFF, 0xFF, 0xFF }).ToArray();
            byte[] c = ServerWire.Package(ServerWire.Answer(103, 110901, 0, "c", 3));
            byte[] all = a.Concat(b).Concat(broken).Concat(c).ToArray();

            NetDecoder decoder = new NetCoder();
            List<object> messages = new List<object>();
            // reads cut inside a's sign, inside a's body, then b, the broken package and c in one read
            int[] cuts = { 0, 3, a.Length - 2, all.Length };
            for (int i = 0; i + 1 < cuts.Length; i++)
            {
                byte[] read = all.Skip(cuts[i]).Take(cuts[i + 1] - cuts[i]).ToArray();
                decoder.Decode(new ArraySegment<byte>(read), messages);
            }

            Assert.Equal(new[] { 101, 102, 103 }, messages.Cast<Response>().Select(r => r.ID));
            Assert.Equal(new object[] { "a", null, "c" }, messages.Cast<Response>().Select(r => r.Body));
            Assert.False(((Response)messages[1]).Succeed);
        }
    }
}
