using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using FF.ProtoEx;
using Assets.Src.SG.System;
using FF.IOC;
using UnityEngine;

namespace SG.Tests.Framework
{
    // Boots the game's context the way SGGame.DoInit and StartBoot do (SGContext.Init, then the SystemModule
    // configured and its services created), without starting the services; Dispose undoes it.
    internal sealed class GameBoot : IDisposable
    {
        public readonly Injector Ioc;
        public readonly SystemModule Sys;

        public GameBoot()
        {
            SGContext.Ins.Init();
            Ioc = SGContext.Ins.GlobalInjector;
            Sys = Ioc.NewObject<SystemModule>();
            Sys.PreConfig();
            Sys.ConfigEvent();
            Sys.ConfigItemModel();
            Sys.ConfigView();
            Sys.ConfigService();
            Sys.InitServices();
            SGContext.Ins.AddSystemModule(Sys);
        }

        // Steps engine frames until done() holds (other workers run on their own threads meanwhile).
        public static void StepUntil(Func<bool> done, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.Elapsed.TotalSeconds > 10)
                {
                    throw new TimeoutException(what);
                }
                Engine.Step();
                System.Threading.Thread.Yield();
            }
        }

        public static T Field<T>(object obj, string name)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return (T)f.GetValue(obj);
                }
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        public void Dispose()
        {
            SGContext.Ins.Dispose();
        }
    }

    // The game server's side of the wire, as the client's NetCoder/DataPackage expect it: a package is the sign,
    // the option byte, the body size (big-endian) and the ProtoEx body.
    internal static class ServerWire
    {
        public static Response Answer(int id, int protocol, int resultCode, object body, int number, bool push = false)
        {
            Response response = new Response();
            Set(response, "mID", id);
            Set(response, "mProtocol", protocol);
            Set(response, "mResultCode", resultCode);
            Set(response, "mBody", body);
            Set(response, "mNumber", number);
            Set(response, "mPush", push);
            return response;
        }

        public static byte[] Package(Response response)
        {
            byte[] body = ProtoEx.Serialize<Response>(response);
            List<byte> package = new List<byte>(DataPackage.DP_HEARD_SIGN);
            package.Add(DataPackage.DP_HEARD_OPTION);
            package.Add((byte)(body.Length >> 24));
            package.Add((byte)(body.Length >> 16));
            package.Add((byte)(body.Length >> 8));
            package.Add((byte)body.Length);
            package.AddRange(body);
            return package.ToArray();
        }

        // Reads one client package back into the Request it carries.
        public static Request ReadRequest(byte[] package)
        {
            DataPackage dp = new DataPackage();
            Xunit.Assert.Equal(package.Length, dp.Fill(new ArraySegment<byte>(package), 0));
            Xunit.Assert.True(dp.IsFillOK());
            Request request = null;
            dp.Unpack(ref request);
            return request;
        }

        private static void Set(Response response, string field, object value)
        {
            typeof(Response).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(response, value);
        }
    }
}
