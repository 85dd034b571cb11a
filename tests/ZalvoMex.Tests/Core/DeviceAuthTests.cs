using System;
using System.Collections.Generic;
using System.Linq;
using SolsaRel;
using Xunit;

namespace ZalvoMex.Tests.Core
{
    // DeviceAuthProvider over the native stand-in built from stubs/DeviceAuth.
    public class DeviceAuthTests
    {
        [Fact]
        public void A_device_is_registered_then_authenticated_with_one_signature_per_factor()
        {
            var provider = new DeviceAuthProvider { UserId = "user-" + Guid.NewGuid().ToString("N") };
            var logs = new List<string>();
            provider.LogArrived += (_, e) => logs.Add(e.Message);

            var registered = provider.RegisterDevice("device-1", "iv-1", new[] { 3, 5 }).ToArray();
            Assert.True(provider.TryGetDeviceId(out var deviceId));
            var first = provider.AuthenticateDevice("nonce-1", new[] { 3, 5 }).ToArray();
            var second = provider.AuthenticateDevice("nonce-2", new[] { 3, 5 }).ToArray();

            Assert.Equal("device-1", deviceId);
            Assert.Equal(new uint[] { 3, 5 }, registered.Select(s => s.Id));
            Assert.Equal(new uint[] { 3, 5 }, first.Select(s => s.Id));
            Assert.All(first, s => Assert.Equal(64, s.Block.Length));
            Assert.NotEqual(first[0].Block, second[0].Block);
            Assert.Equal(DeviceAuthErrorCode.None, provider.LastErrorCode);
            Assert.Contains(logs, m => m.Contains("RegisterDevice"));

            Assert.True(provider.UnregisterDevice());
            Assert.False(provider.TryGetDeviceId(out _));
        }

        [Fact]
        public void Authenticating_an_unregistered_device_gives_no_signatures_and_an_error_code()
        {
            var provider = new DeviceAuthProvider { UserId = "user-" + Guid.NewGuid().ToString("N") };

            Assert.Empty(provider.AuthenticateDevice("nonce", new[] { 1 }));
            Assert.Equal(DeviceAuthErrorCode.FENSALIA_ERR_REGISTRY_INVALID_VALUE, provider.LastErrorCode);
            Assert.Throws<ArgumentNullException>(() => provider.AuthenticateDevice("nonce", new int[0]));
            Assert.Throws<ArgumentNullException>(() => provider.UserId = "");
        }
    }
}
