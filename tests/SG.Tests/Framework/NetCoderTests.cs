/*
 * Round-trips a Request through the bound NetEncoder and reads it back with ServerWire. It then
 * packs a Response the way the server would and decodes it with the bound NetDecoder. The checks
 * confirm that IDs, the check key, nulls, nested DTOs, lists and non-ASCII strings survive both
 * directions.
 */
using System;
using System.Collections.Generic;
using Assets.Src.Core.External;
using Assets.Src.Core.Framework.Net;
using Assets.Src.SG.Server.DTO;
using Assets.Src.SG.Server.Service;
using Assets.Src.SG.System;
using FF.Common;
using FF.IOC;
using Xunit;

namespace SG.Tests.Framework
{
    // DTOs through the NetEncoder/NetDecoder that SystemModule binds (ProtoEx underneath).
    [Collection("Game")]
    public class NetCoderTests
    {
        [Fact]
        public void DtosWrittenByNetEncoderAndReadByNetDecoderComeBackEqual()
        {
            using (GameBoot boot = new GameBoot())
            {
                Injector ioc = boot.Ioc;
                // Both tokens are set on the AuthService before the request is built and keyed by
                // the injected CheckKeyCreater.
                AuthService auth = ioc.GetObject<AuthService>();
                auth.PFToken = PFToken.ForValues(1L, "open-1", "pf", "token", "direct", "user", false, "1.0", "");
                auth.GamesToken = GamesToken.ForValue("127.0.0.1", 1, "ticket", "key-1");
                CheckKeyCreater keys = ioc.GetObject<CheckKeyCreater>();

                // arguments: a long, a null, a DTO and a DTO holding a list of nested DTOs
                Request request = new Request(WorldRemoteService.P_CityStation, keys);
                request.AddParam(900001L);
                request.AddParam(null);
                request.AddParam(new PositionDTO { col = 12, row = -7 });
                request.AddParam(new EmbattledDTO
                {
                    indexes = new List<FormIndexDTO>
                    {
                        new FormIndexDTO { index = 1, fighter = 30001, number = 500 },
                        new FormIndexDTO { index = 4 },
                    },
                });
                BytesList output = new BytesList();
                // Encode appends the framed package to output; ReadRequest then asserts that the
                // whole buffer fills exactly one complete package.
                ioc.GetObject<NetEncoder>().Encode(request, output);

                Request sent = ServerWire.ReadRequest(output.ToArray());
                Assert.Equal(request.ID, sent.ID);
                Assert.Equal(WorldRemoteService.P_CityStation, sent.Protocol);
                Assert.Equal(request.SendTime, sent.SendTime);
                // Recomputing the check key from the decoded request must give the key it carries.
                Assert.Equal(keys.Create(sent), sent.CheckKey);
                Assert.Equal(4, sent.ParamList.Count);
                Assert.Equal(900001L, sent.ParamList[0]);
                // A null argument keeps its slot, so later parameters keep their indexes.
                Assert.Null(sent.ParamList[1]);
                PositionDTO position = Assert.IsType<PositionDTO>(sent.ParamList[2]);
                Assert.Equal(12, position.col);
                Assert.Equal(-7, position.row);
                EmbattledDTO embattled = Assert.IsType<EmbattledDTO>(sent.ParamList[3]);
                Assert.Equal(2, embattled.indexes.Count);
                Assert.Equal(30001, embattled.indexes[0].fighter);
                Assert.Equal(500, embattled.indexes[0].number);
                Assert.Equal(4, embattled.indexes[1].index);

                // the answer: a nested title, a null nested DTO, a null list, a Chinese string, a long
                MailBoxDTO box = new MailBoxDTO
                {
                    mailList = new List<MailDTO>
                    {
                        new MailDTO { mailID = 5000000001L, title = new MailTitleDTO { title = "战报", contentType = 2 }, sendName = "张飞", gained = true },
                    },
                };
                // A result code of 0 comes back as Succeed below, and 7 comes back as Number.
                byte[] package = ServerWire.Package(ServerWire.Answer(sent.ID, sent.Protocol, 0, box, 7));
                List<object> messages = new List<object>();
                // The package goes to Decode as one segment, and exactly one Response must come
                // out of it.
                ioc.GetObject<NetDecoder>().Decode(new ArraySegment<byte>(package), messages);

                Response response = Assert.IsType<Response>(Assert.Single(messages));
                Assert.Equal(sent.ID, response.ID);
                Assert.True(response.Succeed);
                // Answer's push parameter defaults to false, so the response decodes as a reply,
                // not a push.
                Assert.False(response.Push);
                Assert.Equal(7, response.Number);
                MailBoxDTO got = response.GetBody<MailBoxDTO>();
                // Fields never set, such as recentlyList, attributeList and content, come back
                // null rather than empty.
                Assert.Null(got.recentlyList);
                MailDTO mail = Assert.Single(got.mailList);
                Assert.Equal(5000000001L, mail.mailID);
                Assert.True(mail.gained);
                Assert.Equal("张飞", mail.sendName);
                Assert.Equal("战报", mail.title.title);
                Assert.Equal(2, mail.title.contentType);
                Assert.Null(mail.title.attributeList);
                Assert.Null(mail.content);
            }
        }
    }
}
