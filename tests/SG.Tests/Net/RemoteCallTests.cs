using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Assets.Src.Core.External;
using Assets.Src.Core.Framework;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.IOC;
using FF.Worker;
using SG.Tests.Framework;
using Xunit;
using ServerResult = Assets.Src.SG.System.ServerService.ServerResult;

namespace SG.Tests.Net
{
    // A remote service call through ServerService and NetService to a server on 127.0.0.1, and back.
    [Collection("Game")]
    public class RemoteCallTests
    {
        [Fact]
        public void RemoteCallGoesOutEncodedAndItsAnswerReachesTheServerResult()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (GameBoot boot = new GameBoot())
            {
                Injector ioc = boot.Ioc;
                NetService net = ioc.GetObject<NetService>();
                ServerService ss = ioc.GetObject<ServerService>();
                Job start = StartServices(net, ss).RunAsJob();
                GameBoot.StepUntil(() => start.Finished, "services start");
                try
                {
                    Connect(ioc, net, listener);
                    using (TcpClient server = listener.AcceptTcpClient())
                    {
                        ServerResult result = ioc.GetObject<MailRemoteService>().GetMailList(2);

                        Request sent = ServerWire.ReadRequest(Receive(server));
                        Assert.Equal(MailRemoteService.P_GetMailList, sent.Protocol);
                        Assert.Equal(result.RequestID, sent.ID);
                        Assert.Equal(new List<object> { 2 }, sent.ParamList);

                        // a push carrying the same id does not answer the call; the answer does
                        MailBoxDTO box = new MailBoxDTO { mailList = new List<MailDTO> { new MailDTO { mailID = 77L, typeID = 2 } } };
                        server.GetStream().Write(ServerWire.Package(ServerWire.Answer(sent.ID, 100900, 0, null, 4, true)));
                        GameBoot.StepUntil(() => ss.LastResponseNumber == 4, "push");
                        Assert.False(result.Finished);
                        server.GetStream().Write(ServerWire.Package(ServerWire.Answer(sent.ID, sent.Protocol, 0, box, 5)));
                        GameBoot.StepUntil(() => result.Finished, "answer");

                        Assert.True(result.Succeed);
                        Assert.Equal(5, ss.LastResponseNumber);
                        MailDTO mail = Assert.Single(result.Response.GetBody<MailBoxDTO>().mailList);
                        Assert.Equal(77L, mail.mailID);
                        Assert.Equal(2, mail.typeID);
                    }
                }
                finally
                {
                    ((Service)ss).Stop();
                    ((Service)net).Stop();
                    listener.Stop();
                }
            }
        }

        // A message that cannot be encoded fails its send signal, and the message queued after it still goes out.
        [Fact]
        public void AMessageThatCannotBeEncodedFailsItsSendAndTheNextOneStillGoesOut()
        {
            Connected((ioc, net, listener) =>
            {
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    CheckKeyCreater keys = ioc.GetObject<CheckKeyCreater>();
                    Request bad = new Request(MailRemoteService.P_GetMailList, keys);
                    bad.AddParam(new object());
                    Request good = new Request(MailRemoteService.P_GetMailList, keys);
                    good.AddParam(2);

                    NetService.SendSignal badSent = net.Send(bad);
                    NetService.SendSignal goodSent = net.Send(good);
                    GameBoot.StepUntil(() => ((Yieldable)goodSent).Finished, "the second send");

                    Assert.True(((Yieldable)badSent).Finished);
                    Assert.True(badSent.Error);
                    Assert.False(goodSent.Error);
                    Assert.Equal(good.ID, ServerWire.ReadRequest(Receive(server)).ID);
                }
            });
        }

        // The server closing the connection is reported as a lost connection, on the game's thread where its listeners run.
        [Fact]
        public void TheServerClosingTheConnectionIsReportedAsALostConnectionOnTheGameThread()
        {
            Connected((ioc, net, listener) =>
            {
                int stateThread = 0;
                ioc.GetObject<SystemEventGroup>().onNetStateChanged.AddHandler(ns => stateThread = Thread.CurrentThread.ManagedThreadId);
                listener.AcceptTcpClient().Close();
                GameBoot.StepUntil(() => stateThread != 0, "the net state event");

                Assert.False(net.Connected);
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, stateThread);
            });
        }

        // A booted game's net service, started and connected to a listener, for the body; stopped after it.
        private static void Connected(System.Action<Injector, NetService, TcpListener> body)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (GameBoot boot = new GameBoot())
            {
                Injector ioc = boot.Ioc;
                NetService net = ioc.GetObject<NetService>();
                Job start = StartServices(net).RunAsJob();
                GameBoot.StepUntil(() => start.Finished, "services start");
                try
                {
                    Connect(ioc, net, listener);
                    body(ioc, net, listener);
                }
                finally
                {
                    ((Service)net).Stop();
                    listener.Stop();
                }
            }
        }

        // The auth service holds the tokens a sign-in gives, and the net service connects to the listener.
        private static void Connect(Injector ioc, NetService net, TcpListener listener)
        {
            AuthService auth = ioc.GetObject<AuthService>();
            auth.PFToken = PFToken.ForValues(1L, "open-1", "pf", "token", "direct", "user", false, "1.0", "");
            auth.GamesToken = GamesToken.ForValue("127.0.0.1", 1, "ticket", "key-1");
            net.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            GameBoot.StepUntil(() => net.Connected, "connect");
        }

        // as BasicModule.StartService starts each service
        private static IEnumerator<Yieldable> StartServices(params Service[] services)
        {
            foreach (Service service in services)
            {
                yield return Jobs.NewJob(service.Start());
            }
        }

        private static byte[] Receive(TcpClient client)
        {
            GameBoot.StepUntil(() => client.Available >= 9, "request head");
            byte[] head = new byte[9];
            client.GetStream().ReadExactly(head, 0, 9);
            int size = head[5] << 24 | head[6] << 16 | head[7] << 8 | head[8];
            GameBoot.StepUntil(() => client.Available >= size, "request body");
            byte[] package = new byte[9 + size];
            head.CopyTo(package, 0);
            client.GetStream().ReadExactly(package, 9, size);
            return package;
        }
    }
}
