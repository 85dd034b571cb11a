using System;
using System.Collections.Generic;
using Formula.Agents.PririTro;
using Formula.Agents.PririTro.Models;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Services.PurpleOn;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.Platform2
{
    public class PurpleOnServiceTests
    {
        /// <summary>A proxy that records the messages it is given.</summary>
        private sealed class Proxy : IPurpleOnProxyManager
        {
            public readonly List<(MessageIdsToProxy Id, object Data)> Sent = new List<(MessageIdsToProxy, object)>();
            public void SendMessage(MessageIdsToProxy id, object data = null) => Sent.Add((id, data));
            public bool IsConnected => true;
            public void Start(PurpleOnProxyStartInfo info, bool isSupportPurpleOn) => throw new NotImplementedException();
            public void Disconnect() => throw new NotImplementedException();
            public void Connect() => throw new NotImplementedException();
            public int GetPort() => throw new NotImplementedException();
            public event EventHandler<PurpleOnProxyEventArgs> PurpleOnMessageReceived { add { } remove { } }
            public event EventHandler ProxyConnected { add { } remove { } }
            public event EventHandler ProxyDisconnected { add { } remove { } }
            public void Close() => throw new NotImplementedException();
        }

        [Fact]
        public void The_auto_run_setting_and_the_language_reach_the_proxy_as_config_messages()
        {
            var proxy = new Proxy();
            var service = new PurpleOnService(proxy, new RecordingLogHandler(), null, null, null, null, null, null);
            var resolved = 0;
            var handler = new PurpleOnAutoRunChangedHandler(new Lazy<IPurpleOnService>(() => { resolved++; return service; }));
            Assert.Equal(0, resolved);
            handler.Handle((object)true);
            handler.Handle(false);
            Assert.Equal(1, resolved);
            service.SendPurpleLanguage("ko-KR");

            Assert.Equal(3, proxy.Sent.Count);
            Assert.All(proxy.Sent, x => Assert.Equal(MessageIdsToProxy.PurpleConfig, x.Id));
            var autoRun = (PurpleConfigResult)proxy.Sent[0].Data;
            Assert.Equal((PurpleConfigType.AutoRun, "1"), (autoRun.ConfigType, autoRun.PurpleOnAutoRun));
            Assert.Equal("0", ((PurpleConfigResult)proxy.Sent[1].Data).PurpleOnAutoRun);
            var language = (PurpleConfigResult)proxy.Sent[2].Data;
            Assert.Equal((PurpleConfigType.TextLang, "ko-KR"), (language.ConfigType, language.PurpleLanguage));
        }
    }
}
