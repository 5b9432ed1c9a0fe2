using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace IptvPlayer.Tests
{
    public class FavoritesTests
    {
        [Fact]
        public void FavouriteIsAddedOnceKeptAcrossStartsAndRemoved() => Session.Run(dir =>
        {
            using (var s = new Session())
            {
                s.Open("Filmler", "Aksiyon", "Kayıp Şehir");
                s.Menu("Favorilere Ekle");
                Assert.Equal("'🎥 Kayıp Şehir' favorilere eklendi.", s.Message());
                s.Click("btnBack");
                s.Open("Aksiyon", "Kayıp Şehir");
                // The second add finds the item fetched again equal to the stored one, so it is
                // refused as a duplicate.
                s.Menu("Favorilere Ekle");
                Assert.Equal("Bu içerik zaten favorilerinizde.", s.Message());
            }
            // The file stores each item's type name, so the model type comes back on the next
            // start.
            Assert.Contains("IptvPlayer.Models.VodStream", File.ReadAllText(Path.Combine(dir, "favorites.json")));
            using (var s = new Session())
            {
                s.Activate("Favoriler");
                Assert.Equal(new[] { "🎥 Kayıp Şehir" }, s.Rows);
                // Removing redraws the favourites in place; the stack depth must stay the same.
                int depth = s.Get<ICollection>("_navigationStack").Count;
                s.List.Items[0].Selected = true;
                s.Menu("Favorilerden Çıkar");
                Assert.Equal("Favorilerden çıkarıldı.", s.Message());
                Assert.Equal(new[] { "Hiç favoriniz yok." }, s.Rows);
                Assert.Equal(depth, s.Get<ICollection>("_navigationStack").Count);
                s.Click("btnBack");
                Assert.Equal(4, s.Rows.Length);
                Assert.False(s.Get<Button>("btnBack").Visible);
            }
        });

        [Fact]
        public void FileWithATypeOutsideTheModelsIsRefused() => Session.Run(dir =>
        {
            // One entry of a type outside the models drops the whole file, so even the valid
            // LiveStream entry is not shown.
            File.WriteAllText(Path.Combine(dir, "favorites.json"), @"{""demo"": {
                ""$type"": ""System.Collections.Generic.List`1[[System.Object, mscorlib]], mscorlib"", ""$values"": [
                {""$type"": ""IptvPlayer.Models.LiveStream, IptvPlayer"", ""StreamId"": 101, ""Name"": ""Haber Bir""},
                {""$type"": ""System.Version, mscorlib"", ""Major"": 1, ""Minor"": 0}]}}");
            using var s = new Session();
            s.Activate("Favoriler");
            Assert.Equal(new[] { "Hiç favoriniz yok." }, s.Rows);
        });
    }
}
