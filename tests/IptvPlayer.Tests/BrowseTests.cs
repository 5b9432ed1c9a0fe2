using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IptvPlayer.Tests
{
    public class BrowseTests
    {
        [Fact]
        public void LiveChannelPlaysTsStreamAsLive() => Session.Run(dir =>
        {
            using var s = new Session();
            s.Activate("Canlı Kanallar");
            // Rows arrive only after the provider replies, so the check polls instead of asserting
            // at once.
            Session.Until(() => s.Rows.SequenceEqual(new[] { "📂 Haber", "📂 Spor" }));
            s.Activate("Haber");
            Session.Until(() => s.Rows.SequenceEqual(new[] { "▶️ Haber Bir", "▶️ Haber İki" }));
            s.Play("/live/demo/demo123/101.ts", "Haber Bir");
            Session.Until(() => s.Get<Label>("lblTime").Text == "Live");
        });

        [Fact]
        public void WrongPasswordIsRefusedAndTheMainMenuStays() => Session.Run(dir =>
        {
            using var s = new Session(password: "wrong");
            // The stub log keeps earlier requests, so the refusal count is taken first and only a
            // new 401 counts.
            int refused = Stub.Provider.Count("password=wrong&action=get_live_categories HTTP/1.1\" 401");
            s.Activate("Canlı Kanallar");
            Session.Until(() => Stub.Provider.Count("password=wrong&action=get_live_categories HTTP/1.1\" 401") > refused);
            Assert.StartsWith("Failed to load categories: ", s.Message());
            // Four rows means the main menu is still shown and no screen was pushed for the failed
            // load.
            Assert.Equal(4, s.Rows.Length);
            Assert.False(s.Get<Button>("btnBack").Visible);
        });

        [Fact]
        public void FilmPlaysWithTheExtensionFromVodInfoAndNotWithout() => Session.Run(dir =>
        {
            using var s = new Session();
            s.Open("Filmler", "Belgesel", "Eksik Kayıt");
            Session.Until(() => Stub.Provider.Count("action=get_vod_info&vod_id=204") > 0);
            // Give a play request time to appear, so that seeing none of them proves the film was
            // not started.
            Session.Pump(1000);
            Assert.Equal(0, Stub.Provider.Count("/movie/demo/demo123/204"));
            Assert.Null(s.Player.Media);
            s.Click("btnBack");
            s.Activate("Aksiyon");
            Session.Until(() => s.Rows.SequenceEqual(new[] { "🎥 Kayıp Şehir", "🎥 Gece Treni" }));
            s.Play("/movie/demo/demo123/201.mkv", "Kayıp Şehir");
        });

        [Fact]
        public void EpisodeOfTheChosenSeasonPlays() => Session.Run(dir =>
        {
            using var s = new Session();
            s.Open("Diziler", "Dram");
            Session.Until(() => s.Rows.SequenceEqual(new[] { "📺 Köy Hikayeleri", "📺 Liman" }));
            s.Activate("Köy Hikayeleri");
            Session.Until(() => s.Rows.SequenceEqual(new[] { "📁 Sezon 1", "📁 Sezon 2" }));
            s.Activate("Sezon 2");
            // No wait here: the seasons' episodes are expected from the series info already
            // loaded, without a new request.
            Assert.Equal(new[] { "🎞️ S2 B1 Dönüş" }, s.Rows);
            s.Play("/series/demo/demo123/3021.mkv", "S2 B1 Dönüş");
        });

        [Fact]
        public void BackPopsEachScreenFetchingItAgainDownToTheMainMenu() => Session.Run(dir =>
        {
            using var s = new Session();
            s.Open("Diziler", "Dram", "Köy Hikayeleri", "Sezon 1");
            Session.Until(() => s.Rows.Contains("🎞️ S1 B2 Yolculuk"));
            int fetched = Stub.Provider.Count("action=get_series_info&series_id=301");
            s.Click("btnBack");
            // Going back fetches the series info again instead of reusing rows kept from before.
            Session.Until(() => s.Rows.Contains("📁 Sezon 2") && Stub.Provider.Count("action=get_series_info&series_id=301") > fetched);
            s.Click("btnBack");
            Session.Until(() => s.Rows.Contains("📺 Liman"));
            s.Click("btnBack");
            // The category list shows without polling, so it is expected without a new request.
            Assert.Equal(new[] { "📂 Dram" }, s.Rows);
            Assert.True(s.Get<Button>("btnBack").Visible);
            s.Click("btnBack");
            Assert.Equal(4, s.Rows.Length);
            Assert.False(s.Get<Button>("btnBack").Visible);
        });

        [Fact]
        public void SearchNarrowsWidensAndRestoresTheList() => Session.Run(dir =>
        {
            using var s = new Session();
            var search = s.Get<TextBox>("txtSearch");
            // Matching is on the shown text, including its icon; "F" hits only Favoriler and
            // Filmler.
            search.Text = "F";
            Assert.Equal(new[] { "⭐⭐ Favoriler", "🎬 Filmler" }, s.Rows);
            search.Text = "Fil";
            Assert.Equal(new[] { "🎬 Filmler" }, s.Rows);
            // Widening again filters the full list, not the one narrowed by "Fil".
            search.Text = "F";
            Assert.Equal(2, s.Rows.Length);
            search.Text = "";
            Assert.Equal(4, s.Rows.Length);
            s.Activate("Filmler");
            Session.Until(() => s.Rows.Contains("📂 Aksiyon"));
            // The stale "aks" must not hide Gece Treni once the film list opens.
            search.Text = "aks";
            s.Activate("Aksiyon");
            Session.Until(() => s.Rows.Contains("🎥 Gece Treni"));
            // Matching ignores case: "gece" finds "Gece Treni".
            search.Text = "gece";
            Assert.Equal(new[] { "🎥 Gece Treni" }, s.Rows);
            search.Text = "";
            // Clearing brings back the full list in its original order.
            Assert.Equal(new[] { "🎥 Kayıp Şehir", "🎥 Gece Treni" }, s.Rows);
        });
    }
}
