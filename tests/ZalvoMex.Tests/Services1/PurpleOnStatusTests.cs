using System.Collections.Generic;
using Xunit;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Tests.Services1
{
    public class PurpleOnStatusTests
    {
        private sealed class RecordingHandler : PurpleOnStatusHandlerBase
        {
            private readonly string _name;
            private readonly List<string> _seen;

            public RecordingHandler(string name, List<string> seen) : base(null)
            {
                _name = name;
                _seen = seen;
            }

            public override void Handle<T>(T type)
            {
                _seen.Add(_name + ":" + type);
                base.Handle(type);
            }
        }

        [Fact]
        public void Status_runs_through_main_native_then_agent()
        {
            var seen = new List<string>();
            var processor = new PurpleOnStatusProcessor(new RecordingHandler("main", seen), new RecordingHandler("native", seen), new RecordingHandler("agent", seen));

            processor.Build();
            processor.Invoke(7);

            Assert.Equal(new[] { "main:7", "native:7", "agent:7" }, seen);
        }
    }
}
