using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using IptvPlayer.Models;
using LibVLCSharp.Shared;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TrackDescription = LibVLCSharp.Shared.Structures.TrackDescription;
namespace IptvPlayer
{
    public class Form1 : Form
    {
        private System.Windows.Forms.Timer _mousePollTimer;
        private Point _lastMousePosition;
        // Cursor.Hide and Cursor.Show are counted, so each runs only when the state changes.
        private bool _cursorHidden;
        /// <summary>
        /// Stack of screen display actions. The top is the screen currently shown.
        /// </summary>
        private readonly Stack<Action> _navigationStack = new Stack<Action>();
        private readonly string _serverUrl;
        private readonly string _username;
        private readonly string _password;
        /// <summary>
        /// Shape of the version response. Only VerAdi is compared.
        /// </summary>
        public class IpVersionDto
        {
            public int ID { get; set; }
            public required string VerAdi { get; set; }
            public required string Aciklama { get; set; }
        }

        // Data Storage
        private List<LiveStreamCategory> _liveCategories;
        private List<LiveStream> _liveStreams;
        private List<VodCategory> _vodCategories;
        private List<VodStream> _vodStreams;
        private List<SeriesCategory> _seriesCategories;
        private List<Series> _series;
        /// <summary>
        /// Username → that user's favourite model objects. The types are mixed, hence object.
        /// </summary>
        private Dictionary<string, List<object>> _favorites = new Dictionary<string, List<object>>();

        // State Management
        private enum MainCategory { None, Live, Vod, Series, Favorites }
        private MainCategory _currentMainCategory = MainCategory.None;
        private ContextMenuStrip _favoritesContextMenu;
        private ContextMenuStrip _addFavoritesContextMenu;
        private const string FavoritesFileName = "favorites.json";
        private System.Threading.Timer _backgroundPingTimer;
        private const string PingUrl = "https://stream-provider.example";
        private readonly HttpClient _pingClient = new HttpClient();
        // LibVLCSharp Media Player
        public LibVLC _libVLC;
        public LibVLCSharp.Shared.MediaPlayer _mediaPlayer;
        private bool _isSeeking = false;
        private bool _isFullscreen = false;
        private FormWindowState _previousWindowState;
        private Rectangle _previousBounds;

        // --- YENİ ALANLAR BAŞLANGIÇ ---
        private ContextMenuStrip settingsMenu; // Ayarlar (Dil/Altyazı) Menüsü
        private ToolStripMenuItem audioTracksMenuItem; // Ses parçaları ana menü öğesi
        private ToolStripMenuItem subtitleTracksMenuItem; // Altyazı parçaları ana menü öğesi
        /// <summary>
        /// Null when no search is active. Otherwise it holds the list as it was before filtering.
        /// </summary>
        private List<ListViewItem> _searchBaseItems;

        private enum PlaybackMode
        {
            None,       // Hiçbir şey yapma
            Repeat,     // Mevcut videoyu döngüye al
            AutoplayNext // Otomatik olarak sonraki videoya geç
        }

        /// <summary>
        /// The default matches the designer's initial button text "➡️".
        /// </summary>
        private PlaybackMode _playbackMode = PlaybackMode.AutoplayNext;
        private ToolTip toolTip1 = new ToolTip();

        /// <summary>
        /// Core.Initialize must run before any LibVLC object is created. The player must exist
        /// before InitializePlayerControls subscribes to its events. The panels are brought to the
        /// front so they draw above the video view.
        /// </summary>
        public Form1(string serverUrl, string username, string password)
        {
            InitializeComponent(); // Designer'dan gelen temel kurulum

            // LibVLCSharp'ı başlat
            Core.Initialize();
            _libVLC = new LibVLC("--vout=directdraw");
            _mediaPlayer = new LibVLCSharp.Shared.MediaPlayer(_libVLC);

            // VideoView'e MediaPlayer'i bağla
            this.videoView.MediaPlayer = _mediaPlayer;
            pnlControls.BringToFront();
            pnlTopControls.BringToFront();

            _serverUrl = serverUrl;
            _username = username;
            _password = password;

            // Olayları göreve ata
            this.Load += new EventHandler(Form1_Load);
            this.FormClosing += new FormClosingEventHandler(Form1_FormClosing);
            lvContent.ItemActivate += new EventHandler(LvContent_ItemActivate);
            btnBack.Click += new EventHandler(BtnBack_Click); // Geri butonunun olayını bağla
            txtSearch.TextChanged += new EventHandler(TxtSearch_TextChanged);

            btnNext.Click += (s, e) => PlayNext();
            btnPrevious.Click += (s, e) => PlayPrevious();
            btnRepeatToggle.Click += BtnRepeatToggle_Click; // Yeni olay

            btnSettings.Click += BtnSettings_Click; // Ayarlar butonu için yeni
            this.KeyPreview = true;
            this.KeyDown += Form1_KeyDown;
            InitializePlayerControls();
            InitializeSettingsMenu();
            InitializeInactivityTimer();
            pnlOverlay.DoubleClick += pnlOverlay_DoubleClick;
            // The overlay comes last so it sits above the video and receives double-clicks.
            this.pnlOverlay.BringToFront();
        }

        /// <summary>
        /// Favourites are loaded before the first screen. The version check runs after the main
        /// menu is already shown.
        /// </summary>
        private async void Form1_Load(object sender, EventArgs e)
        {
            LoadFavoritesFromFile();
            NavigateTo(DisplayMainMenu);            
            new WebForm { Opacity = 0, ShowInTaskbar = false }.Show();            
            // The loading form is passed in through Tag. Invoke runs Close on the thread that owns
            // its handle.
            if (this.Tag is LoadingForm loadingForm && loadingForm.IsHandleCreated)
            {
                loadingForm.Invoke(new Action(() =>
                {
                    loadingForm.Close(); // Yükleme ekranını kapat
                }));
            }

            toolTip1.SetToolTip(this.btnSettings, "Dublaj ve Altyazı Seçenekleri");
            toolTip1.SetToolTip(this.btnRepeatToggle, "Video Döngü Seçenekleri");

            string localVersion = "1.0.0.3"; // Yerel versiyonunuzu sabitleyin
            string url = Environment.GetEnvironmentVariable("IPTV_VERSION_URL") ?? "https://api.player-vendor.example/api/version";

            try
            {
                using var client = new HttpClient();
                HttpResponseMessage response = await client.GetAsync(url);
                response.EnsureSuccessStatusCode(); // Hata ayıklamak için EnsureSuccessStatusCode ekledim

                string jsonResponse = await response.Content.ReadAsStringAsync();
                var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
                // System.Text.Json enforces the required members. A response without VerAdi or
                // Aciklama throws here and ends in the catch below.
                IpVersionDto versionDto = System.Text.Json.JsonSerializer.Deserialize<IpVersionDto>(jsonResponse, options);

                // Compares exact strings after trimming the server value. Any mismatch closes the
                // app, including a server value that is older. A null DTO, from a body of "null",
                // lets the app continue.
                if (versionDto != null && versionDto.VerAdi.Trim() != localVersion)
                {
                    MessageBox.Show("Eski sürüm kullanıyorsunuz, lütfen yenisini indirin..."); // MessageBox eklendi
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Versiyon kontrolü sırasında hata oluştu: {ex.Message}");
                // Network errors, non-success statuses and malformed JSON all close the app as
                // well.
                this.Close(); // Hata durumunda da kapatılabilir
            }


        }

        private void UpdateBackButton()
        {
            // The main menu stays at the bottom of the stack. Back is useful only when something
            // sits above it.
            btnBack.Visible = _navigationStack.Count > 1;
        }

        /// <summary>
        /// Push then show, so the stack's top is always the current screen. Back pops it and
        /// re-runs the new top. Async screens therefore fetch their data again.
        /// </summary>
        private void NavigateTo(Action displayAction)
        {
            _navigationStack.Push(displayAction);
            _searchBaseItems = null;
            displayAction.Invoke();
            UpdateBackButton();
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            _searchBaseItems = null;
            // From favourites, Back always returns to a fresh main menu, whatever the stack depth.
            if (_currentMainCategory == MainCategory.Favorites)
            {
                _navigationStack.Clear();
                NavigateTo(DisplayMainMenu);
                return;
            }
            if (_navigationStack.Count > 1)
            {
                _navigationStack.Pop(); // Mevcut ekranı pop et
                _navigationStack.Peek().Invoke(); // Bir önceki ekranı göster
                UpdateBackButton();
            }
        }

        private async Task LoadInitialDataAsync()
        {
            try
            {
                using var client = new HttpClient();
                _liveCategories = await FetchData<List<LiveStreamCategory>>(client, "get_live_categories");
                _vodCategories = await FetchData<List<VodCategory>>(client, "get_vod_categories");
                _seriesCategories = await FetchData<List<SeriesCategory>>(client, "get_series_categories");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to load categories: " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// The parameters argument must begin with "&amp;", as in "&amp;category_id=5". A
        /// non-success status throws from GetStringAsync. A body of "null" yields null, which every
        /// caller checks.
        /// </summary>
        private async Task<T> FetchData<T>(HttpClient client, string action, string parameters = "")
        {
            string url = $"{_serverUrl}/player_api.php?username={Uri.EscapeDataString(_username)}&password={Uri.EscapeDataString(_password)}&action={action}{parameters}";
            var response = await client.GetStringAsync(url);
            return JsonConvert.DeserializeObject<T>(response);
        }

        /// <summary>
        /// Menu rows carry string tags that LvContent_ItemActivate switches on. "favorites" is
        /// handled before that switch.
        /// </summary>
        private void DisplayMainMenu()
        {
            lvContent.Items.Clear();
            lvContent.Items.Add(new ListViewItem("⭐⭐ Favoriler") { Tag = "favorites" });
            lvContent.Items.Add(new ListViewItem("📺 Canlı Kanallar") { Tag = "live" });
            lvContent.Items.Add(new ListViewItem("🎬 Filmler") { Tag = "vod" });
            lvContent.Items.Add(new ListViewItem("🎞️ Diziler") { Tag = "series" });
            _currentMainCategory = MainCategory.None;
            lvContent.ContextMenuStrip = null;
            UpdateBackButton(); // Geri butonunu gizle
        }

        private void pnlOverlay_DoubleClick(object sender, EventArgs e)
        {
            ToggleFullscreen(); // Yalnızca bu fonksiyonu çağırıyoruz
        }

        /// <summary>
        /// Saves the state and bounds before going borderless so that the windowed mode can be
        /// restored exactly. WindowState is set to Normal first so that the bounds apply to the
        /// window itself. This covers the primary screen only.
        /// </summary>
        private void ToggleFullscreen()
        {
            _isFullscreen = !_isFullscreen;

            if (_isFullscreen)
            {
                // Tam ekran moduna geç
                _previousWindowState = this.WindowState;
                _previousBounds = this.Bounds;

                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Bounds = Screen.PrimaryScreen.Bounds;

                pnlLeft.Visible = false;
                this.pnlOverlay.BringToFront(); // Overlay'i ön plana getir

            }
            else
            {
                // Pencereli moda geri dön
                this.FormBorderStyle = FormBorderStyle.Sizable;
                // Restores in reverse order: border, then state, then the saved bounds.
                this.WindowState = _previousWindowState;
                this.Bounds = _previousBounds;

                pnlLeft.Visible = true;
            }
        }

        private void DisplayCategories<T>(List<T> categories) where T : class
        {
            lvContent.Items.Clear();
            if (categories == null) return;
            foreach (var category in categories)
            {
                // Works for any category type through reflection. Items without a CategoryName
                // property are skipped.
                var categoryNameProperty = category.GetType().GetProperty("CategoryName");
                if (categoryNameProperty != null)
                {
                    string name = (string)categoryNameProperty.GetValue(category);
                    lvContent.Items.Add(new ListViewItem("📂 " + name) { Tag = category });
                }
            }
        }

        /// <summary>
        /// Runs fire-and-forget from a navigation action. The old list stays visible until the
        /// fetch returns, and only then is it cleared, unless the user has left this screen by then.
        /// </summary>
        private async void DisplayStreams<T>(string categoryId, string action) where T : class
        {
            try
            {
                var screen = _navigationStack.Peek();
                using var client = new HttpClient();
                var streams = await FetchData<List<T>>(client, action, $"&category_id={categoryId}");
                if (screen != _navigationStack.Peek()) return;
                lvContent.Items.Clear();
                _searchBaseItems = null;
                if (streams == null) return;
                foreach (var stream in streams)
                {
                    // T must expose a string Name property.
                    string name = (string)stream.GetType().GetProperty("Name").GetValue(stream);
                    string icon = action == "get_live_streams" ? "▶️ " : "🎥 ";
                    lvContent.Items.Add(new ListViewItem(icon + name) { Tag = stream });
                }
            }
            catch (Exception ex) { MessageBox.Show("Failed to load streams: " + ex.Message, "Error"); }
        }

        private async void DisplaySeries(string categoryId)
        {
            try
            {
                var screen = _navigationStack.Peek();
                using var client = new HttpClient();
                var seriesList = await FetchData<List<Series>>(client, "get_series", $"&category_id={categoryId}");
                if (screen != _navigationStack.Peek()) return;
                lvContent.Items.Clear();
                _searchBaseItems = null;
                if (seriesList == null) return;
                foreach (var series in seriesList)
                {
                    lvContent.Items.Add(new ListViewItem("📺 " + series.Name) { Tag = series });
                }
            }
            catch (Exception ex) { MessageBox.Show("Failed to load series: " + ex.Message, "Error"); }
        }

        private async void DisplaySeasons(Series series)
        {
            try
            {
                var screen = _navigationStack.Peek();
                using var client = new HttpClient();
                var seriesInfo = await FetchData<SeriesInfoResponse>(client, "get_series_info", $"&series_id={series.SeriesId}");
                if (screen != _navigationStack.Peek()) return;
                lvContent.Items.Clear();
                _searchBaseItems = null;
                if (seriesInfo?.Seasons == null) return;
                foreach (var season in seriesInfo.Seasons)
                {
                    // The tag bundles the series, the season number and all episodes for
                    // DisplayEpisodes.
                    lvContent.Items.Add(new ListViewItem($"📁 Sezon {season.SeasonNumber}") { Tag = new Tuple<Series, int, Dictionary<string, List<SeriesEpisode>>>(series, season.SeasonNumber, seriesInfo.Episodes) });
                }
            }
            catch (Exception ex) { MessageBox.Show("Failed to load seasons: " + ex.Message, "Error"); }
        }

        private void DisplayEpisodes(Tuple<Series, int, Dictionary<string, List<SeriesEpisode>>> seasonInfo)
        {
            lvContent.Items.Clear();
            List<SeriesEpisode> episodes = null;
            // Episodes are keyed by the season number as a string, so season 2 looks up "2". A
            // null dictionary or a missing key leaves the screen empty.
            seasonInfo.Item3?.TryGetValue(seasonInfo.Item2.ToString(), out episodes);
            if (episodes == null) return;
            foreach (var episode in episodes)
            {
                lvContent.Items.Add(new ListViewItem($"🎞️ {episode.Title}") { Tag = episode });
            }
        }

        private async Task LoadLiveCategoriesAsync()
        {
            using var client = new HttpClient();
            _liveCategories = await FetchData<List<LiveStreamCategory>>(client, "get_live_categories");
        }

        private async Task LoadVodCategoriesAsync()
        {
            using var client = new HttpClient();
            _vodCategories = await FetchData<List<VodCategory>>(client, "get_vod_categories");
        }

        private async Task LoadSeriesCategoriesAsync()
        {
            using var client = new HttpClient();
            _seriesCategories = await FetchData<List<SeriesCategory>>(client, "get_series_categories");
        }

        /// <summary>
        /// Filters the current list by a case-insensitive substring match. The first non-empty text
        /// snapshots the visible items. Every later keystroke filters that same snapshot, so typing
        /// "ab" and then deleting back to "a" widens the list again. Clearing the box restores the
        /// snapshot and drops it. A new screen drops it too, so the search then works on that screen.
        /// </summary>
        private void TxtSearch_TextChanged(object sender, EventArgs e)
        {
            string searchText = txtSearch.Text.ToLower().Trim();
            
            if (string.IsNullOrWhiteSpace(searchText))
            {
                if (_searchBaseItems != null)
                {
                    lvContent.Items.Clear();
                    foreach (ListViewItem item in _searchBaseItems)
                    {
                        // Clones are added rather than the snapshot items themselves. A
                        // ListViewItem already in a ListView cannot be added again. The clone
                        // keeps the Tag, so activation still works on filtered rows.
                        lvContent.Items.Add((ListViewItem)item.Clone());
                    }
                    _searchBaseItems = null;
                }
                return;
            }

            // The snapshot is taken only once per search, so narrowing never filters an already
            // filtered list.
            if (_searchBaseItems == null)
            {
                _searchBaseItems = new List<ListViewItem>();
                foreach (ListViewItem item in lvContent.Items)
                {
                    _searchBaseItems.Add((ListViewItem)item.Clone());
                }
            }

            lvContent.Items.Clear();
            foreach (ListViewItem item in _searchBaseItems)
            {
                if (item.Text.ToLower().Contains(searchText))
                {
                    lvContent.Items.Add((ListViewItem)item.Clone());
                }
            }
        }

        /// <summary>
        /// Runs both from the ListView and, with a null sender, from PlayNext, PlayPrevious and the
        /// end-of-media handler. It always acts on the first selected item.
        /// </summary>
        private async void LvContent_ItemActivate(object sender, EventArgs e)
        {
            if (lvContent.SelectedItems.Count == 0)
            {
                return;
            }
            object currentTag = lvContent.SelectedItems[0].Tag;
            if (currentTag is string && (string)currentTag == "favorites")
            {
                ShowFavorites();
                return;
            }

            // The context menu is chosen before the null-tag check. On the favourites screen rows
            // get the remove menu. Model rows elsewhere get the add menu. Menu rows, whose tags
            // are strings, get none.
            if (_currentMainCategory == MainCategory.Favorites)
            {
                SetupFavoritesContextMenu();
            }
            else if (!(currentTag is string)) // Sadece List/Stream öğeleri için Add ayarla
            {
                SetupAddFavoritesContextMenu();
            }
            else
            {
                lvContent.ContextMenuStrip = null; // Kategori/Ana Menü'de menüyü kapat
            }

            // The "no favourites" placeholder row has no tag and stops here.
            if (currentTag == null) return;

            switch (currentTag)
            {
                case string menuOption:
                    switch (menuOption)
                    {
                        case "live":
                            _currentMainCategory = MainCategory.Live;
                            // The categories are awaited before NavigateTo; a failed fetch shows its
                            // error and stays on the main menu. The lambda reads the field when it
                            // runs, so Back later redisplays whatever list the field holds then.
                            try { await LoadLiveCategoriesAsync(); }
                            catch (Exception ex) { MessageBox.Show("Failed to load categories: " + ex.Message, "Error"); break; }
                            NavigateTo(() => DisplayCategories(_liveCategories));
                            break;
                        case "vod":
                            _currentMainCategory = MainCategory.Vod;
                            try { await LoadVodCategoriesAsync(); }
                            catch (Exception ex) { MessageBox.Show("Failed to load categories: " + ex.Message, "Error"); break; }
                            NavigateTo(() => DisplayCategories(_vodCategories));
                            break;
                        case "series":
                            _currentMainCategory = MainCategory.Series;
                            try { await LoadSeriesCategoriesAsync(); }
                            catch (Exception ex) { MessageBox.Show("Failed to load categories: " + ex.Message, "Error"); break; }
                            NavigateTo(() => DisplayCategories(_seriesCategories));
                            break;
                    }
                    break;
                case LiveStreamCategory liveCategory:
                    NavigateTo(() => DisplayStreams<LiveStream>(liveCategory.CategoryId, "get_live_streams"));
                    break;
                case VodCategory vodCategory:
                    NavigateTo(() => DisplayStreams<VodStream>(vodCategory.CategoryId, "get_vod_streams"));
                    break;
                case SeriesCategory seriesCategory:
                    NavigateTo(() => DisplaySeries(seriesCategory.CategoryId));
                    break;
                case LiveStream liveStream:
                    // The live URL has the form {server}/live/{user}/{password}/{streamId}.ts. It
                    // is played directly without an info request.
                    string liveUrl = $"{_serverUrl}/live/{Uri.EscapeDataString(_username)}/{Uri.EscapeDataString(_password)}/{liveStream.StreamId}.ts";
                    _mediaPlayer.Play(new Media(_libVLC, new Uri(liveUrl)));
                    break;
                case VodStream vod:
                    PlayVod(vod);
                    break;
                case Series series:
                    NavigateTo(() => DisplaySeasons(series));
                    break;
                // The season tag carries the series' whole episode dictionary, so the episode
                // screen needs no further request.
                case Tuple<Series, int, Dictionary<string, List<SeriesEpisode>>> seasonInfo:
                    NavigateTo(() => DisplayEpisodes(seasonInfo));
                    break;
                case SeriesEpisode episode:
                    // Episodes use their own container extension. Films must first ask
                    // get_vod_info for theirs.
                    string episodeUrl = $"{_serverUrl}/series/{Uri.EscapeDataString(_username)}/{Uri.EscapeDataString(_password)}/{episode.Id}.{episode.ContainerExtension}";
                    _mediaPlayer.Play(new Media(_libVLC, new Uri(episodeUrl)));
                    break;
            }
        }

        /// <summary>
        /// Needs a get_vod_info request first to learn the container extension. Nothing plays if
        /// the extension is absent.
        /// </summary>
        private async void PlayVod(VodStream vod)
        {
            try
            {
                using var client = new HttpClient();
                var vodInfo = await FetchData<VodInfoResponse>(client, "get_vod_info", $"&vod_id={vod.StreamId}");
                if (vodInfo != null && vodInfo.MovieData?.ContainerExtension != null)
                {
                    string vodUrl = $"{_serverUrl}/movie/{Uri.EscapeDataString(_username)}/{Uri.EscapeDataString(_password)}/{vod.StreamId}.{vodInfo.MovieData.ContainerExtension}";
                    _mediaPlayer.Play(new Media(_libVLC, new Uri(vodUrl)));
                }
            }
            catch (Exception ex) { MessageBox.Show("Error playing VOD: " + ex.Message, "Error"); }
        }

        /// <summary>
        /// Playback is stopped before disposal. The player is disposed before the LibVLC instance
        /// it was created from.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_mediaPlayer.IsPlaying)
            {
                _mediaPlayer.Stop();
            }
            _mediaPlayer.Dispose();
            _libVLC.Dispose();
            _backgroundPingTimer?.Dispose();
            _pingClient.Dispose();
        }

        private void InitializePlayerControls()
        {
            // Buton Olaylarını Bağla
            btnPlayPause.Click += BtnPlayPause_Click;
            btnStop.Click += BtnStop_Click;
            btnRewind.Click += BtnRewind_Click;
            btnForward.Click += BtnForward_Click;

            tbVolume.Scroll += TbVolume_Scroll;
            tbSeek.MouseDown += tbSeek_MouseDown;
            tbSeek.MouseUp += tbSeek_MouseUp; btnMute.Click += BtnMute_Click;
            btnFullscreen.Click += BtnFullscreen_Click;
            tbSeek.Scroll += tbSeek_Scroll;

            // Oynatma durumu olayları

            _mediaPlayer.Playing += (s, e) => this.BeginInvoke(new Action(() =>
            {
                // Track lists are read on Playing, once the media has exposed them.
                UpdateTrackMenus();
                btnPlayPause.Text = "⏸";
                timerUpdateUI.Start();
            }));

            _mediaPlayer.Paused += (s, e) => this.BeginInvoke(new Action(() =>
            {
                btnPlayPause.Text = "▶";
                timerUpdateUI.Stop();
            }));

            _mediaPlayer.Stopped += (s, e) => this.BeginInvoke(new Action(() =>
            {
                btnPlayPause.Text = "▶";
                tbSeek.Value = 0;
                lblTime.Text = "00:00 / 00:00";
                timerUpdateUI.Stop();
            }));

            // Medya bittiğinde (otomatik sonraki bölüme geçiş) olayını işle
            _mediaPlayer.EndReached += (s, e) => this.BeginInvoke(new Action(() =>
            {
                switch (_playbackMode)
                {
                    // Repeat re-activates the selected row, which builds a new Media and starts it
                    // from the beginning.
                    case PlaybackMode.Repeat:
                        // Döngü Modu: Mevcut ListViewItem'ı yeniden etkinleştir
                        if (lvContent.SelectedItems.Count > 0)
                        {
                            LvContent_ItemActivate(null, EventArgs.Empty);
                        }
                        break;

                    case PlaybackMode.AutoplayNext:
                        // Otomatik Oynat Modu: Sonraki videoyu çal
                        PlayNext();
                        break;

                    case PlaybackMode.None:
                    default:
                        // Hiçbir modda bitmiyorsa, UI'ı sıfırla
                        btnPlayPause.Text = "▶";
                        tbSeek.Value = 0;
                        timerUpdateUI.Stop();
                        break;
                }
            }));

            // Süre ve pozisyon değiştiğinde zaman çubuğunu güncelle
            _mediaPlayer.LengthChanged += (s, e) => this.BeginInvoke(new Action(() => UpdateTimeLabel()));
            timerUpdateUI.Tick += (s, e) => UpdateTimeLabel();

            // İlk ses değerini ayarla
            tbVolume.Value = _mediaPlayer.Volume;
        }

        // --- KONTROL BUTONLARI EVENT HANDLERLARI ---

        private void BtnPlayPause_Click(object sender, EventArgs e)
        {
            // Pause'u toggle eder.
            _mediaPlayer.Pause();
        }

        private void BtnStop_Click(object sender, EventArgs e)
        {
            _mediaPlayer.Stop();
        }

        private void BtnRewind_Click(object sender, EventArgs e)
        {
            if (_mediaPlayer.IsSeekable)
            {
                // 10 saniye geri git (milisaniye cinsinden); never before 0, as libvlc reads a
                // negative time back as an overflowing value.
                _mediaPlayer.Time = Math.Max(0, _mediaPlayer.Time - 10000);
            }
        }

        private void BtnForward_Click(object sender, EventArgs e)
        {
            if (_mediaPlayer.IsSeekable)
            {
                // 10 saniye ileri git (milisaniye cinsinden)
                _mediaPlayer.Time += 10000;
            }
        }

        // SEEK BAR (tbSeek) MANTIĞI: Tıkla, İlerlemeye Başla, Bitir

        // 1. Sürükleme Başladı (Sadece Sol Tıklama ile)
        private void tbSeek_MouseDown(object sender, MouseEventArgs e)
        {
            // Maps the click to a value. With a width of 200 and X = 50, percentage = 0.25, Value
            // = 0 + 1000 × 0.25 = 250 and Position = 0.25. Clicks outside the track fail the range
            // check and are ignored.
            if (_mediaPlayer.IsSeekable && e.Button == MouseButtons.Left) // Sadece Sol Tıklama
            {
                _isSeeking = true;

                // --- Sadece Sol Tıklama Mantığı: Değeri Anında Ayarla ---

                // Tıklama pozisyonuna göre yeni değeri hesapla.
                // TrackBar'ın Value alanı int olduğu için, float yüzdesini kullanarak pozisyonu buluyoruz.
                double percentage = (double)e.X / (double)tbSeek.ClientSize.Width;
                int newValue = (int)(tbSeek.Minimum + (tbSeek.Maximum - tbSeek.Minimum) * percentage);

                // İşlemin güvenli aralıkta kalmasını sağla
                if (newValue >= tbSeek.Minimum && newValue <= tbSeek.Maximum)
                {
                    // TrackBar'ın görsel değerini anında ayarla
                    tbSeek.Value = newValue;

                    // Video oynatıcıyı yeni konuma ayarla
                    _mediaPlayer.Position = (float)newValue / tbSeek.Maximum;
                }
            }
        }

        // 2. Sürükleme Bitti (Sadece Sol Tıklama ile)
        private void tbSeek_MouseUp(object sender, MouseEventArgs e)
        {
            if (_isSeeking) // Sadece MouseDown ile başlayan bir Seek işlemi varsa
            {
                // Olası kalan son pozisyonu ayarla (Güvenlik için)
                if (_mediaPlayer.IsSeekable)
                {
                    // Reapplies the final Value in case the last Scroll did not reach the player.
                    _mediaPlayer.Position = (float)tbSeek.Value / tbSeek.Maximum;
                }
                _isSeeking = false;
            }
        }
        private void tbSeek_Scroll(object sender, EventArgs e)
        {
            // Acts only during a left-button seek, so keyboard or wheel changes to the bar do not
            // move playback.
            if (_isSeeking && _mediaPlayer.IsSeekable)
            {
                // Seek işlemini anlık yap
                _mediaPlayer.Position = (float)tbSeek.Value / tbSeek.Maximum;

                // Zaman etiketini hızlıca güncelle
                long length = _mediaPlayer.Length;
                // With a length of 3,600,000 ms and a position of 0.25, newTime = 900,000 ms,
                // shown as 00:15:00.
                long newTime = (long)(length * _mediaPlayer.Position);
                string format = @"hh\:mm\:ss";
                lblTime.Text = $"{TimeSpan.FromMilliseconds(newTime).ToString(format)} / {TimeSpan.FromMilliseconds(length).ToString(format)}";
            }
        }

        private void TbVolume_Scroll(object sender, EventArgs e)
        {
            _mediaPlayer.Volume = tbVolume.Value;
        }

        private void BtnMute_Click(object sender, EventArgs e)
        {
            bool mute = !_mediaPlayer.Mute;
            _mediaPlayer.Mute = mute;
            btnMute.Text = mute ? "🔇" : "🔊";
        }

        private void InitializeSettingsMenu()
        {
            // Context Menü'yü oluştur
            settingsMenu = new ContextMenuStrip();

            // Ana Menü Öğelerini Oluştur (Tıkladığınızda altında parça listesi çıkacak)
            audioTracksMenuItem = new ToolStripMenuItem("Ses Dili");
            subtitleTracksMenuItem = new ToolStripMenuItem("Altyazı");

            // Context Menü'ye ana öğeleri ekle
            settingsMenu.Items.Add(audioTracksMenuItem);
            settingsMenu.Items.Add(subtitleTracksMenuItem);
        }

        // Ayarlar butonuna tıklandığında Context Menü'yü göster
        private void BtnSettings_Click(object sender, EventArgs e)
        {
            // Context Menü'yü Ayarlar butonunun altında göster
            // Bu, InitializeSettingsMenu() ile oluşturulan objeyi kullanır
            if (settingsMenu != null)
            {
                settingsMenu.Show(btnSettings, new Point(0, btnSettings.Height));
            }
        }

        /// <summary>
        /// Rebuilds both submenus from scratch. Each item's Tag holds the track id as an int, which
        /// the selection handlers read back.
        /// </summary>
        private void UpdateTrackMenus()
        {
            // Bu metodun UI thread'den çalışması önemlidir, bu yüzden 'this.Invoke' kullandık.
            if (audioTracksMenuItem == null || subtitleTracksMenuItem == null) return;

            this.Invoke(new Action(() =>
            {
                // Mevcut dil/altyazı alt öğelerini temizle
                audioTracksMenuItem.DropDownItems.Clear();

                // 1. Ses Parçalarını (Dublaj) Güncelle
                var audioTracks = _mediaPlayer.AudioTrackDescription;
                if (audioTracks != null)
                {
                    foreach (var track in audioTracks)
                    {
                        // Yeni ToolStripMenuItem oluştur
                        var item = new ToolStripMenuItem(track.Name, null, OnAudioTrackSelected);

                        // ÖNEMLİ: Track ID'sini 'Tag' özelliğine kaydet. Tıklama olayında bu ID'yi okuyacağız.
                        item.Tag = track.Id;

                        // Parçanın varsayılan olarak seçili olup olmadığını işaretle
                        item.CheckOnClick = true;
                        item.Checked = (_mediaPlayer.AudioTrack == track.Id);

                        // Alt öğeye dil adını ekle
                        audioTracksMenuItem.DropDownItems.Add(item);
                    }
                }

                // 2. Altyazı Parçalarını Güncelle
                subtitleTracksMenuItem.DropDownItems.Clear();

                // Altyazıyı kapatma seçeneği ekle
                var spuTracks = _mediaPlayer.SpuDescription;
                if (spuTracks != null)
                {
                    // Altyazıyı kapatma seçeneği (LibVLC'de ID -1 dir)
                    var disableItem = new ToolStripMenuItem("Kapalı", null, OnSubtitleTrackSelected);
                    disableItem.Tag = -1;
                    disableItem.CheckOnClick = true;
                    disableItem.Checked = (_mediaPlayer.Spu == -1);
                    subtitleTracksMenuItem.DropDownItems.Add(disableItem);

                    // Diğer altyazı parçaları
                    foreach (var track in spuTracks)
                    {
                        var item = new ToolStripMenuItem(track.Name, null, OnSubtitleTrackSelected);
                        item.Tag = track.Id;
                        item.CheckOnClick = true;
                        item.Checked = (_mediaPlayer.Spu == track.Id);
                        subtitleTracksMenuItem.DropDownItems.Add(item);
                    }
                }
            }));
        }

        // ===========================================
        // Track Seçim Olayları
        // ===========================================
        private void OnAudioTrackSelected(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem item && item.Tag is int trackId)
            {
                _mediaPlayer.SetAudioTrack(trackId);
                // Rebuilt so that only the new track is checked. CheckOnClick alone would leave
                // the previous item checked as well.
                UpdateTrackMenus(); // Seçimi işaretlemek için tekrar güncelle
            }
        }

        private void OnSubtitleTrackSelected(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem item && item.Tag is int trackId)
            {
                _mediaPlayer.SetSpu(trackId); // Altyazı ID'si -1 ise kapatır
                UpdateTrackMenus(); // Seçimi işaretlemek için tekrar güncelle
            }
        }

        private void InitializeInactivityTimer()
        {
            inactivityTimer = new System.Windows.Forms.Timer();
            inactivityTimer.Interval = 3000; // 3 saniye
            inactivityTimer.Tick += InactivityTimer_Tick;

            // Fare hareketlerini sadece VideoView ve kontrollerinde yakala
            videoView.MouseMove += OnPlayerMouseMove;
            pnlControls.MouseMove += OnPlayerMouseMove;
            pnlTopControls.MouseMove += OnPlayerMouseMove;

            // Sayacı başlat
            inactivityTimer.Start();

            // MouseMove hiç tetiklenmezse diye periyodik pozisyon kontrolü
            _mousePollTimer = new System.Windows.Forms.Timer();
            _mousePollTimer.Interval = 250;
            _mousePollTimer.Tick += MousePollTimer_Tick;
            _mousePollTimer.Start();
            _lastMousePosition = Cursor.Position;
        }

        private void InactivityTimer_Tick(object sender, EventArgs e)
        {
            HideControls(); // Herhangi bir tıklama yoksa hemen gizlenir
        }

        private void OnPlayerMouseMove(object sender, MouseEventArgs e)
        {
            ResetInactivityTimer();
        }


        private void ResetInactivityTimer()
        {
            ShowControls();
            // Stop and Start restart the 3000 ms countdown from its full interval.
            inactivityTimer.Stop();
            inactivityTimer.Start();
        }

        private void ShowControls()
        {
            if (pnlControls.IsDisposed || pnlTopControls.IsDisposed) return;
            // In borderless mode mouse activity brings back the player controls but not the list
            // panel.
            if (this.FormBorderStyle != FormBorderStyle.None) { pnlLeft.Visible = true; }
            pnlControls.Visible = true;
            pnlTopControls.Visible = true;
            pnlTop.Visible = true;
            if (_cursorHidden) { Cursor.Show(); _cursorHidden = false; } // Focus kalktığı için imleci geri getir
        }

        private void HideControls()
        {
            if (pnlControls.IsDisposed || pnlTopControls.IsDisposed) return;

            // Ayarlar menüsü açıksa tamamen gizleme!
            if (settingsMenu != null && settingsMenu.Visible)
                return;

            pnlLeft.Visible = false;
            pnlControls.Visible = false;
            pnlTopControls.Visible = false;
            pnlTop.Visible = false;

            // The cursor is hidden only during playback, so a paused or stopped player keeps it
            // visible.
            if (_mediaPlayer.IsPlaying && !_cursorHidden) { Cursor.Hide(); _cursorHidden = true; }
        }

        private void MousePollTimer_Tick(object sender, EventArgs e)
        {
            var pos = Cursor.Position;
            if (pos != _lastMousePosition)
            {
                _lastMousePosition = pos;
                ResetInactivityTimer();
            }
        }

        /// <summary>
        /// A separate fullscreen path. It uses Maximized and returns to Normal; a fullscreen that
        /// ToggleFullscreen entered ends through it, so _isFullscreen clears and the saved bounds return.
        /// </summary>
        private void BtnFullscreen_Click(object sender, EventArgs e)
        {
            if (this.FormBorderStyle == FormBorderStyle.None)
            {
                pnlLeft.Visible = true;
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                pnlLeft.Show();
                pnlControls.Show();
                if (_isFullscreen) ToggleFullscreen();
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
                pnlLeft.Hide();
            }
        }

        /// <summary>
        /// Cycles AutoplayNext → Repeat → None → AutoplayNext. None is shown as "X".
        /// </summary>
        private void BtnRepeatToggle_Click(object sender, EventArgs e)
        {
            // Modu döngüsel olarak değiştir
            _playbackMode = _playbackMode switch
            {
                PlaybackMode.AutoplayNext => PlaybackMode.Repeat,
                PlaybackMode.Repeat => PlaybackMode.None,
                _ => PlaybackMode.AutoplayNext
            };

            // Buton metnini güncelle
            btnRepeatToggle.Text = _playbackMode switch
            {
                PlaybackMode.AutoplayNext => "➡️",
                PlaybackMode.Repeat => "🔂",
                _ => "X"
            };
        }

        /// <summary>
        /// KeyPreview lets the form see keys before the focused control. Handled keeps the ListView
        /// from also moving its selection on Up and Down. Keys typed in the search box stay there.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            // Her tuş basımında kontrolleri göster ve gizlemeyi geciktir
            ResetInactivityTimer();
            if (txtSearch.Focused) return;

            switch (e.KeyCode)
            {
                case Keys.Space: // Oynat/Duraklat
                    BtnPlayPause_Click(null, EventArgs.Empty);
                    e.Handled = true;
                    break;
                case Keys.Right: // İlerle (10 sn)
                    BtnForward_Click(null, EventArgs.Empty);
                    e.Handled = true;
                    break;
                case Keys.Left: // Geri Git (10 sn)
                    BtnRewind_Click(null, EventArgs.Empty);
                    e.Handled = true;
                    break;
                case Keys.Up: // Önceki Bölüm
                    PlayPrevious();
                    e.Handled = true;
                    break;
                case Keys.Down: // Sonraki Bölüm
                    PlayNext();
                    e.Handled = true;
                    break;
            }
        }


        /// <summary>
        /// With nothing selected, starts the first row. At the last row it does nothing. If the
        /// next row is a category or folder, activating it navigates into it instead of playing.
        /// </summary>
        private void PlayNext()
        {
            // Geçerli öğeyi bul ve bir sonrakini etkinleştir
            if (lvContent.SelectedItems.Count == 0 && lvContent.Items.Count > 0)
            {
                // Hiç seçili değilse ilk öğeyi çal
                lvContent.Items[0].Selected = true;
                LvContent_ItemActivate(null, EventArgs.Empty);
                return;
            }

            if (lvContent.SelectedItems.Count > 0)
            {
                int currentIndex = lvContent.SelectedItems[0].Index;

                if (currentIndex < lvContent.Items.Count - 1)
                {
                    // Bir sonraki öğeyi seç ve etkinleştir
                    lvContent.Items[currentIndex + 1].Selected = true;
                    lvContent.Items[currentIndex].Selected = false;
                    LvContent_ItemActivate(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Does nothing at the first row or when nothing is selected.
        /// </summary>
        private void PlayPrevious()
        {
            // Geçerli öğeyi bul ve bir öncekini etkinleştir
            if (lvContent.SelectedItems.Count > 0)
            {
                int currentIndex = lvContent.SelectedItems[0].Index;
                if (currentIndex > 0)
                {
                    // Bir önceki öğeyi seç ve etkinleştir
                    lvContent.Items[currentIndex - 1].Selected = true;
                    lvContent.Items[currentIndex].Selected = false;
                    LvContent_ItemActivate(null, EventArgs.Empty);
                }
            }
        }
        private void UpdateTimeLabel()
        {
            // Skipped while seeking so the timer does not pull the thumb away from the user's
            // drag.
            if (_mediaPlayer.IsPlaying && !_isSeeking)
            {
                // A length of 0 is treated as a live stream, which disables the bar.
                if (_mediaPlayer.Length > 0)
                {
                    // Süre Bilindiğinde (Film/Dizi): Zaman Çubuğu ve Etiket Aktif
                    TimeSpan current = TimeSpan.FromMilliseconds(_mediaPlayer.Time);
                    TimeSpan total = TimeSpan.FromMilliseconds(_mediaPlayer.Length);

                    lblTime.Text = $@"{current:hh\:mm\:ss} / {total:hh\:mm\:ss}";
                    tbSeek.Enabled = true;

                    // Zaman çubuğu değeri 0-1000 aralığına göre ayarlanır.
                    tbSeek.Value = (int)(_mediaPlayer.Position * tbSeek.Maximum);
                }
                else
                {
                    // Süre Bilinmediğinde (Canlı TV): Zaman Çubuğu ve Etiket Pasif
                    lblTime.Text = "Live";
                    tbSeek.Enabled = false; // Zaman çubuğunu pasif yap
                }
            }
        }

        /// <summary>
        /// Fetches each category of the current main section one after another, adding rows as each
        /// reply arrives. The list starts empty.
        /// </summary>
        private async void btntumicerikgoster_Click(object sender, EventArgs e)
        {
            lvContent.Items.Clear();

            if (_currentMainCategory == MainCategory.Vod)
            {
                using var client = new HttpClient();
                if (_vodCategories != null)
                {
                    foreach (var category in _vodCategories)
                    {
                        var streams = await FetchData<List<VodStream>>(client, "get_vod_streams", $"&category_id={category.CategoryId}");
                        if (streams != null)
                        {
                            foreach (var stream in streams)
                            {
                                var item = new ListViewItem("🎥 " + stream.Name) { Tag = stream };
                                lvContent.Items.Add(item);
                            }
                        }
                    }
                }
            }
            else if (_currentMainCategory == MainCategory.Series)
            {
                using var client = new HttpClient();
                if (_seriesCategories != null)
                {
                    foreach (var category in _seriesCategories)
                    {
                        var seriesList = await FetchData<List<Series>>(client, "get_series", $"&category_id={category.CategoryId}");
                        if (seriesList != null)
                        {
                            foreach (var series in seriesList)
                            {
                                var item = new ListViewItem("📺 " + series.Name) { Tag = series };
                                lvContent.Items.Add(item);
                            }
                        }
                    }
                }
            }
            else if (_currentMainCategory == MainCategory.Live)
            {
                using var client = new HttpClient();
                if (_liveCategories != null)
                {
                    foreach (var category in _liveCategories)
                    {
                        var streams = await FetchData<List<LiveStream>>(client, "get_live_streams", $"&category_id={category.CategoryId}");
                        if (streams != null)
                        {
                            foreach (var stream in streams)
                            {
                                var item = new ListViewItem("▶️ " + stream.Name) { Tag = stream };
                                lvContent.Items.Add(item);
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Lütfen önce bir ana kategori seçin (Canlı Kanallar, Filmler, Diziler).", "Uyarı");
            }
        }
        // -------------------------------------------------------------
        // SAĞ TIK MENÜSÜ MANTIĞI (Yeni Eklenen Metot)
        // -------------------------------------------------------------

        private void SetupFavoritesContextMenu()
        {
            if (_favoritesContextMenu == null)
            {
                _favoritesContextMenu = new ContextMenuStrip();
                var removeItem = new ToolStripMenuItem("Favorilerden Çıkar", null, RemoveFromFavorites_Click);
                _favoritesContextMenu.Items.Add(removeItem);
            }
            lvContent.ContextMenuStrip = _favoritesContextMenu;
        }

        private void SetupAddFavoritesContextMenu()
        {
            if (_addFavoritesContextMenu == null)
            {
                _addFavoritesContextMenu = new ContextMenuStrip();
                var addItem = new ToolStripMenuItem("Favorilere Ekle", null, AddToFavorites_Click);
                _addFavoritesContextMenu.Items.Add(addItem);
            }
            lvContent.ContextMenuStrip = _addFavoritesContextMenu;
        }

        private void AddToFavorites_Click(object sender, EventArgs e)
        {
            if (lvContent.SelectedItems.Count == 0) return;
            ListViewItem selectedItem = lvContent.SelectedItems[0];
            object itemToFavorite = selectedItem.Tag;

            if (itemToFavorite == null) return;

            // Favourites are kept per username. The first addition for a user creates that user's
            // list.
            if (!_favorites.TryGetValue(_username, out var list))
            {
                list = new List<object>();
                _favorites[_username] = list;
            }

            // Duplicate detection relies on the tag's Equals. Tags loaded from the file and tags
            // fetched from the server count as the same item only if their types compare by value.
            if (!list.Contains(itemToFavorite))
            {
                list.Add(itemToFavorite);
                SaveFavoritesToFile();
                MessageBox.Show($"'{selectedItem.Text.Trim()}' favorilere eklendi.", "Başarılı");
            }
            else
            {
                MessageBox.Show("Bu içerik zaten favorilerinizde.", "Bilgi");
            }
        }

        private void RemoveFromFavorites_Click(object sender, EventArgs e)
        {
            if (lvContent.SelectedItems.Count == 0) return;
            ListViewItem selectedItem = lvContent.SelectedItems[0];
            object itemToRemove = selectedItem.Tag;

            if (itemToRemove == null) return;

            if (_favorites.TryGetValue(_username, out var list) && list.Contains(itemToRemove))
            {
                list.Remove(itemToRemove);
                SaveFavoritesToFile();
                MessageBox.Show("Favorilerden çıkarıldı.", "Başarılı");
                ShowFavorites();
            }
        }

        private void ShowFavorites()
        {
            _currentMainCategory = MainCategory.Favorites;
            lvContent.Items.Clear();
            lvContent.ContextMenuStrip = null; // Menü aktiflikten çıkarılarak favoriler listelenir
            NavigateTo(() =>
            {
                if (!_favorites.TryGetValue(_username, out var list) || list.Count == 0)
                {
                    lvContent.Items.Add(new ListViewItem("Hiç favoriniz yok."));
                    UpdateBackButton();
                    return;
                }

                foreach (var item in list)
                {
                    string displayText = "";

                    if (item is LiveStream liveItem)
                    {
                        displayText = "▶️ " + liveItem.Name;
                    }
                    else if (item is VodStream vodItem)
                    {
                        displayText = "🎥 " + vodItem.Name;
                    }
                    else if (item is Series seriesItem)
                    {
                        displayText = "📺 " + seriesItem.Name;
                    }
                    else if (item is SeriesEpisode episodeItem)
                    {
                        displayText = "🎞️ " + episodeItem.Title;
                    }
                    else
                    {
                        displayText = item.ToString() ?? "Bilinmeyen Favori";
                    }

                    var listViewItem = new ListViewItem(displayText) { Tag = item };
                    lvContent.Items.Add(listViewItem);
                }
                SetupFavoritesContextMenu();
                UpdateBackButton();
            });

            // The favourites display was just pushed. If the entry under it runs the same method
            // (compared by method name only), the new entry is dropped. Returning to favourites,
            // for example after a removal, then stacks no duplicate screens. Otherwise it is
            // pushed back. Count > 1 guarantees that Peek after the Pop finds an entry.
            if (_navigationStack.Count > 1)
            {
                var lastAction = _navigationStack.Pop();
                if (_navigationStack.Peek().Method.Name != lastAction.Method.Name)
                {
                    _navigationStack.Push(lastAction);
                }
            }
        }

        private void SaveFavoritesToFile()
        {
            try
            {
                // Every value carries its type name. This lets the List<object> entries be rebuilt
                // as LiveStream, VodStream, Series, SeriesEpisode or season tuples on load.
                var settings = new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.All,
                    Formatting = Formatting.Indented
                };

                string json = JsonConvert.SerializeObject(_favorites, settings);
                // The relative file name resolves against the process's current directory. One
                // file holds the lists of all users.
                System.IO.File.WriteAllText(FavoritesFileName, json);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Favoriler kaydedilemedi: " + ex.Message, "Hata");
            }
        }

        private void LoadFavoritesFromFile()
        {
            try
            {
                if (System.IO.File.Exists(FavoritesFileName))
                {
                    string json = System.IO.File.ReadAllText(FavoritesFileName);
                    var settings = new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.All,
                        SerializationBinder = new FavoritesSerializationBinder()
                    };

                    // TypeNameHandling must match the setting used when saving. With it, each
                    // object entry comes back as its model type. Without it, entries would come
                    // back as JObject and the type checks in ShowFavorites and
                    // LvContent_ItemActivate would not match them.
                    var loadedData = JsonConvert.DeserializeObject<Dictionary<string, List<object>>>(json, settings);
                    if (loadedData != null)
                    {
                        _favorites = loadedData;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Favoriler yüklenemedi: " + ex.Message);
                // Any read or parse failure, including a disallowed type, leaves favourites empty.
                // The file is first copied aside, so the next save does not destroy what it held.
                try { System.IO.File.Copy(FavoritesFileName, FavoritesFileName + ".bak", true); } catch (Exception) { }
                _favorites = new Dictionary<string, List<object>>();
            }
        }

        // Favori dosyasında yalnızca model türlerine ve bunların koleksiyonlarına izin verir
        private sealed class FavoritesSerializationBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                // Throwing aborts the whole deserialization. The load method catches it and starts
                // with an empty favourites dictionary.
                if (!IsAllowed(type))
                {
                    throw new JsonSerializationException("Favori dosyasında izin verilmeyen tür: " + typeName);
                }
                return type;
            }

            /// <summary>
            /// Allowlist check applied recursively. It passes primitives, string, decimal, object,
            /// any type in the models' namespace, arrays of allowed element types, and
            /// List&lt;&gt;, Dictionary&lt;,&gt; or Tuple&lt;,,&gt; whose type arguments are all
            /// allowed. For example, Dictionary&lt;string, List&lt;object&gt;&gt; passes. So does
            /// Tuple&lt;Series, int, Dictionary&lt;string, List&lt;SeriesEpisode&gt;&gt;&gt;, the
            /// season tag. List&lt;Uri&gt; fails.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(object))
                    return true;
                if (type.Namespace == typeof(LiveStream).Namespace)
                    return true;
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    Type definition = type.GetGenericTypeDefinition();
                    if (definition != typeof(List<>) && definition != typeof(Dictionary<,>) && definition != typeof(Tuple<,,>))
                        return false;
                    return type.GetGenericArguments().All(IsAllowed);
                }
                return false;
            }
        }

        // YENİ EKLENEN ÇIKIŞ OLAYI
        private void Form1_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Eğer ESC tuşuna basıldıysa ve pencere tam ekran modundaysa
            if (e.KeyCode == Keys.Escape && this.FormBorderStyle == FormBorderStyle.None)
            {
                // Pencereli moda geri dön (Geriye dönüş mantığını BtnFullscreen_Click içinden alalım)
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Normal;

                // Kontrollerin görünürlüğünü varsayılan haline getir
                pnlLeft.Visible = true;
                pnlControls.Visible = true;
                if (_isFullscreen) ToggleFullscreen();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private LibVLCSharp.WinForms.VideoView videoView;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.ListView lvContent;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblUserInfo;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Button btnPlayPause;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.TrackBar tbSeek;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.TrackBar tbVolume;
        private System.Windows.Forms.Button btnMute;
        private System.Windows.Forms.Button btnFullscreen;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.Button btnRewind;
        private System.Windows.Forms.Timer timerUpdateUI;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnRepeatToggle;
        private System.Windows.Forms.Timer inactivityTimer;
        private System.Windows.Forms.Panel pnlTopControls;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btntumicerikgoster;
        private System.Windows.Forms.Panel pnlOverlay;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.pnlTopControls = new System.Windows.Forms.Panel();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnRepeatToggle = new System.Windows.Forms.Button();
            this.videoView = new LibVLCSharp.WinForms.VideoView();
            this.pnlOverlay = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lvContent = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btntumicerikgoster = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblUserInfo = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnRewind = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.btnFullscreen = new System.Windows.Forms.Button();
            this.btnMute = new System.Windows.Forms.Button();
            this.tbVolume = new System.Windows.Forms.TrackBar();
            this.lblTime = new System.Windows.Forms.Label();
            this.tbSeek = new System.Windows.Forms.TrackBar();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPlayPause = new System.Windows.Forms.Button();
            this.timerUpdateUI = new System.Windows.Forms.Timer(this.components);
            this.pnlTopControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.videoView).BeginInit();
            this.videoView.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.tbVolume).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tbSeek).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTopControls
            // 
            this.pnlTopControls.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.pnlTopControls.Controls.Add(this.btnSettings);
            this.pnlTopControls.Controls.Add(this.btnRepeatToggle);
            this.pnlTopControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopControls.Location = new System.Drawing.Point(350, 0);
            this.pnlTopControls.Name = "pnlTopControls";
            this.pnlTopControls.Size = new System.Drawing.Size(771, 50);
            this.pnlTopControls.TabIndex = 3;
            this.pnlTopControls.Visible = false;
            // 
            // btnSettings
            // 
            this.btnSettings.BackColor = System.Drawing.Color.Transparent;
            this.btnSettings.FlatAppearance.BorderSize = 0;
            this.btnSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSettings.Font = new System.Drawing.Font("Segoe UI Emoji", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.btnSettings.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnSettings.Location = new System.Drawing.Point(6, 7);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(40, 40);
            this.btnSettings.TabIndex = 0;
            this.btnSettings.Text = "⚙\uFE0F";
            this.btnSettings.UseVisualStyleBackColor = false;
            // 
            // btnRepeatToggle
            // 
            this.btnRepeatToggle.BackColor = System.Drawing.Color.Transparent;
            this.btnRepeatToggle.FlatAppearance.BorderSize = 0;
            this.btnRepeatToggle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnRepeatToggle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnRepeatToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRepeatToggle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)162);
            this.btnRepeatToggle.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRepeatToggle.Location = new System.Drawing.Point(53, 7);
            this.btnRepeatToggle.Name = "btnRepeatToggle";
            this.btnRepeatToggle.Size = new System.Drawing.Size(40, 40);
            this.btnRepeatToggle.TabIndex = 11;
            this.btnRepeatToggle.Text = "➡\uFE0F";
            this.btnRepeatToggle.UseVisualStyleBackColor = false;
            // 
            // videoView
            // 
            this.videoView.BackColor = System.Drawing.Color.Black;
            this.videoView.Controls.Add(this.pnlOverlay);
            this.videoView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoView.Location = new System.Drawing.Point(350, 0);
            this.videoView.MediaPlayer = null;
            this.videoView.Name = "videoView";
            this.videoView.Size = new System.Drawing.Size(771, 611);
            this.videoView.TabIndex = 0;
            // 
            // pnlOverlay
            // 
            this.pnlOverlay.BackColor = System.Drawing.Color.Transparent;
            this.pnlOverlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOverlay.Location = new System.Drawing.Point(0, 0);
            this.pnlOverlay.Name = "pnlOverlay";
            this.pnlOverlay.Size = new System.Drawing.Size(771, 611);
            this.pnlOverlay.TabIndex = 4;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lvContent);
            this.pnlLeft.Controls.Add(this.pnlTop);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(350, 611);
            this.pnlLeft.TabIndex = 1;
            // 
            // lvContent
            // 
            this.lvContent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colName });
            this.lvContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvContent.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)162);
            this.lvContent.FullRowSelect = true;
            this.lvContent.Location = new System.Drawing.Point(0, 113);
            this.lvContent.MultiSelect = false;
            this.lvContent.Name = "lvContent";
            this.lvContent.Size = new System.Drawing.Size(350, 498);
            this.lvContent.TabIndex = 1;
            this.lvContent.UseCompatibleStateImageBehavior = false;
            this.lvContent.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 320;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btntumicerikgoster);
            this.pnlTop.Controls.Add(this.btnBack);
            this.pnlTop.Controls.Add(this.lblUserInfo);
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(350, 113);
            this.pnlTop.TabIndex = 0;
            // 
            // btntumicerikgoster
            // 
            this.btntumicerikgoster.Location = new System.Drawing.Point(12, 70);
            this.btntumicerikgoster.Name = "btntumicerikgoster";
            this.btntumicerikgoster.Size = new System.Drawing.Size(136, 23);
            this.btntumicerikgoster.TabIndex = 4;
            this.btntumicerikgoster.Text = "Tüm içeriği Göster";
            this.btntumicerikgoster.UseVisualStyleBackColor = true;
            this.btntumicerikgoster.Visible = false;
            this.btntumicerikgoster.Click += new System.EventHandler(this.btntumicerikgoster_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)162);
            this.btnBack.Location = new System.Drawing.Point(244, 70);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(94, 37);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "< Geri";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Visible = false;
            // 
            // lblUserInfo
            // 
            this.lblUserInfo.AutoSize = true;
            this.lblUserInfo.Location = new System.Drawing.Point(12, 9);
            this.lblUserInfo.Name = "lblUserInfo";
            this.lblUserInfo.Size = new System.Drawing.Size(45, 15);
            this.lblUserInfo.TabIndex = 2;
            this.lblUserInfo.Text = "User: ...";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(12, 41);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(326, 23);
            this.txtSearch.TabIndex = 1;
            // 
            // pnlControls
            // 
            this.pnlControls.BackColor = System.Drawing.Color.Black;
            this.pnlControls.Controls.Add(this.btnPrevious);
            this.pnlControls.Controls.Add(this.btnNext);
            this.pnlControls.Controls.Add(this.btnRewind);
            this.pnlControls.Controls.Add(this.btnForward);
            this.pnlControls.Controls.Add(this.btnFullscreen);
            this.pnlControls.Controls.Add(this.btnMute);
            this.pnlControls.Controls.Add(this.tbVolume);
            this.pnlControls.Controls.Add(this.lblTime);
            this.pnlControls.Controls.Add(this.tbSeek);
            this.pnlControls.Controls.Add(this.btnStop);
            this.pnlControls.Controls.Add(this.btnPlayPause);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControls.Location = new System.Drawing.Point(350, 561);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(771, 50);
            this.pnlControls.TabIndex = 2;
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.FlatAppearance.BorderSize = 0;
            this.btnPrevious.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnPrevious.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnPrevious.Location = new System.Drawing.Point(96, 7);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(40, 35);
            this.btnPrevious.TabIndex = 9;
            this.btnPrevious.Text = "⏮";
            this.btnPrevious.UseVisualStyleBackColor = false;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.FlatAppearance.BorderSize = 0;
            this.btnNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnNext.Location = new System.Drawing.Point(183, 7);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(40, 35);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "⏭";
            this.btnNext.UseVisualStyleBackColor = false;
            // 
            // btnRewind
            // 
            this.btnRewind.BackColor = System.Drawing.Color.Transparent;
            this.btnRewind.FlatAppearance.BorderSize = 0;
            this.btnRewind.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnRewind.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnRewind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRewind.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnRewind.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnRewind.Location = new System.Drawing.Point(10, 7);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(40, 35);
            this.btnRewind.TabIndex = 8;
            this.btnRewind.Text = "⏪";
            this.btnRewind.UseVisualStyleBackColor = false;
            // 
            // btnForward
            // 
            this.btnForward.BackColor = System.Drawing.Color.Transparent;
            this.btnForward.FlatAppearance.BorderSize = 0;
            this.btnForward.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnForward.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnForward.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnForward.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnForward.Location = new System.Drawing.Point(227, 7);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(40, 35);
            this.btnForward.TabIndex = 7;
            this.btnForward.Text = "⏩";
            this.btnForward.UseVisualStyleBackColor = false;
            // 
            // btnFullscreen
            // 
            this.btnFullscreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnFullscreen.BackColor = System.Drawing.Color.Transparent;
            this.btnFullscreen.FlatAppearance.BorderSize = 0;
            this.btnFullscreen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnFullscreen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnFullscreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFullscreen.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnFullscreen.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnFullscreen.Location = new System.Drawing.Point(714, 7);
            this.btnFullscreen.Name = "btnFullscreen";
            this.btnFullscreen.Size = new System.Drawing.Size(40, 35);
            this.btnFullscreen.TabIndex = 6;
            this.btnFullscreen.Text = "⛶";
            this.btnFullscreen.UseVisualStyleBackColor = false;
            // 
            // btnMute
            // 
            this.btnMute.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnMute.BackColor = System.Drawing.Color.Transparent;
            this.btnMute.FlatAppearance.BorderSize = 0;
            this.btnMute.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnMute.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnMute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMute.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnMute.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnMute.Location = new System.Drawing.Point(567, 7);
            this.btnMute.Name = "btnMute";
            this.btnMute.Size = new System.Drawing.Size(40, 35);
            this.btnMute.TabIndex = 5;
            this.btnMute.Text = "🔊";
            this.btnMute.UseVisualStyleBackColor = false;
            // 
            // tbVolume
            // 
            this.tbVolume.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.tbVolume.Location = new System.Drawing.Point(616, 14);
            this.tbVolume.Maximum = 100;
            this.tbVolume.Name = "tbVolume";
            this.tbVolume.Size = new System.Drawing.Size(87, 45);
            this.tbVolume.TabIndex = 4;
            this.tbVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbVolume.Value = 100;
            // 
            // lblTime
            // 
            this.lblTime.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Location = new System.Drawing.Point(446, 16);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(83, 17);
            this.lblTime.TabIndex = 3;
            this.lblTime.Text = "00:00 / 00:00";
            // 
            // tbSeek
            // 
            this.tbSeek.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbSeek.Location = new System.Drawing.Point(262, 14);
            this.tbSeek.Maximum = 1000;
            this.tbSeek.Name = "tbSeek";
            this.tbSeek.Size = new System.Drawing.Size(187, 45);
            this.tbSeek.TabIndex = 2;
            this.tbSeek.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.Transparent;
            this.btnStop.FlatAppearance.BorderSize = 0;
            this.btnStop.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnStop.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStop.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnStop.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnStop.Location = new System.Drawing.Point(53, 7);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(40, 35);
            this.btnStop.TabIndex = 1;
            this.btnStop.Text = "⏹";
            this.btnStop.UseVisualStyleBackColor = false;
            // 
            // btnPlayPause
            // 
            this.btnPlayPause.BackColor = System.Drawing.Color.Transparent;
            this.btnPlayPause.FlatAppearance.BorderSize = 0;
            this.btnPlayPause.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 100, 182);
            this.btnPlayPause.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 120, 212);
            this.btnPlayPause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPlayPause.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.btnPlayPause.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnPlayPause.Location = new System.Drawing.Point(139, 7);
            this.btnPlayPause.Name = "btnPlayPause";
            this.btnPlayPause.Size = new System.Drawing.Size(40, 35);
            this.btnPlayPause.TabIndex = 0;
            this.btnPlayPause.Text = "▶";
            this.btnPlayPause.UseVisualStyleBackColor = false;
            // 
            // timerUpdateUI
            // 
            this.timerUpdateUI.Interval = 500;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1121, 611);
            this.Controls.Add(this.pnlTopControls);
            this.Controls.Add(this.pnlControls);
            this.Controls.Add(this.videoView);
            this.Controls.Add(this.pnlLeft);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "Form1";
            this.Text = "VellaDex";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown_1);
            this.pnlTopControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.videoView).EndInit();
            this.videoView.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.tbVolume).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.tbSeek).EndInit();
            this.ResumeLayout(false);
        }
    }
}
