using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IptvPlayer.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMainMenuClosesLoadingFormAndKeepsWindowOnSameVersion() => Session.Run(dir =>
        {
            // The stub log keeps earlier requests, so only a check made by this start counts.
            int checks = Stub.Provider.Count("/api/version");
            using var s = new Session();
            Assert.Equal(new[] { "⭐⭐ Favoriler", "📺 Canlı Kanallar", "🎬 Filmler", "🎞️ Diziler" }, s.Rows);
            Assert.True(s.Loading.IsDisposed);
            Assert.False(s.Get<Button>("btnBack").Visible);
            Session.Until(() => Stub.Provider.Count("/api/version") > checks);
            // Give a late close time to happen, so a still visible window proves the same version
            // was accepted.
            Session.Pump(500);
            Assert.True(s.Form.Visible);
            Assert.Empty(s.Messages);
        });

        [Fact]
        public void VersionCheckClosesWindowOnAnotherVersionOrNoService() => Session.Run(dir =>
        {
            using (var other = new Stub("9.9.9"))
            using (var s = new Session(versionUrl: other.Url + "/api/version"))
            {
                Assert.Equal("Eski sürüm kullanıyorsunuz, lütfen yenisini indirin...", s.Message());
                Session.Until(() => s.Form.IsDisposed);
            }
            // No service is expected to answer on port 9, so the check fails and the window must
            // still close.
            using (var s = new Session(versionUrl: "http://127.0.0.1:9/api/version"))
            {
                Assert.StartsWith("Versiyon kontrolü sırasında hata oluştu: ", s.Message());
                Session.Until(() => s.Form.IsDisposed);
            }
        });
    }
}
