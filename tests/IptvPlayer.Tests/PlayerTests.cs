using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LibVLCSharp.Shared;
using Xunit;

namespace IptvPlayer.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Both films are in Aksiyon, as rows 0 and 1, so next and previous move between them.
        /// </summary>
        private const string First = "/movie/demo/demo123/201.mkv", Second = "/movie/demo/demo123/202.mkv";

        private static Session PlayFirstFilm()
        {
            var s = new Session();
            s.Play(First, "Filmler", "Aksiyon", "Kayıp Şehir");
            return s;
        }

        [Fact]
        public void ControlsSetVolumeMutePauseJumpSeekAndStop() => Session.Run(dir =>
        {
            using var s = PlayFirstFilm();
            var time = s.Get<Label>("lblTime");
            // Wait until 1–9 s of the 20–29 s film have played, so seeking has room both ways.
            Session.Until(() => Regex.IsMatch(time.Text, @"^00:00:0[1-9] / 00:00:2\d$"));
            s.Click("btnRewind");
            // Rewinding from under 10 s must clamp to the start, never below zero.
            Session.Until(() => s.Player.Time >= 0 && s.Player.Time <= 1000);
            var volume = s.Get<TrackBar>("tbVolume");
            volume.Value = 40;
            // Setting Value does not raise Scroll, so the event the form listens for is raised by
            // hand.
            Session.Raise(volume, "OnScroll", EventArgs.Empty);
            Session.Until(() => s.Player.Volume == 40);
            s.Click("btnMute");
            Session.Until(() => s.Player.Mute);
            Assert.Equal("🔇", s.Get<Button>("btnMute").Text);
            s.Click("btnMute");
            Session.Until(() => !s.Player.Mute);
            Assert.Equal("🔊", s.Get<Button>("btnMute").Text);

            s.Click("btnPlayPause");
            Session.Until(() => s.Player.State == VLCState.Paused && s.Get<Button>("btnPlayPause").Text == "▶");
            long paused = s.Player.Time;
            s.Click("btnForward");
            // Forward must move at least 9 s while paused; rewind then must bring it back under +5
            // s.
            Session.Until(() => s.Player.Time >= paused + 9000);
            s.Click("btnRewind");
            Session.Until(() => s.Player.Time < paused + 5000);
            s.Click("btnPlayPause");
            s.Playing(First);

            var seek = s.Get<TrackBar>("tbSeek");
            s.Seek(0.25);
            // A click maps x to the 0–1000 scale: width 200 at 0.25 gives x 50 and value 1000 * 50
            // / 200 = 250.
            Assert.Equal((int)(1000.0 * (int)(seek.ClientSize.Width * 0.25) / seek.ClientSize.Width), seek.Value);
            Session.Until(() => Math.Abs(s.Player.Position - 0.25) < 0.1);
            var left = new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0);
            // While the button is held, the label follows the drag: 600 of 1000 on a 20–29 s film
            // is 12–17 s.
            Session.Raise(seek, "OnMouseDown", left);
            seek.Value = 600;
            Session.Raise(seek, "OnScroll", EventArgs.Empty);
            Assert.Matches(@"^00:00:1\d / 00:00:2\d$", time.Text);
            Session.Raise(seek, "OnMouseUp", left);
            // The new position is checked only once the button is released.
            Session.Until(() => Math.Abs(s.Player.Position - 0.6) < 0.1);

            s.Click("btnStop");
            Session.Until(() => s.Player.State == VLCState.Stopped && time.Text == "00:00 / 00:00");
            Assert.Equal("▶", s.Get<Button>("btnPlayPause").Text);
        });

        [Fact]
        public void NextAndPreviousButtonsStopAtTheEndsOfTheList() => Session.Run(dir =>
        {
            using var s = PlayFirstFilm();
            int first = Stub.Provider.Count("vod_id=201"), second = Stub.Provider.Count("vod_id=202");
            // Previous on the first row does nothing; Next then plays the second film.
            s.Click("btnPrevious");
            s.Click("btnNext");
            s.Playing(Second);
            s.Click("btnNext");
            Session.Pump(500);
            Assert.Equal(1, s.Selected);
            Assert.Equal(first, Stub.Provider.Count("vod_id=201"));
            // Next on the last row does nothing: exactly one vod info fetch for 202 and none again
            // for 201.
            Assert.Equal(second + 1, Stub.Provider.Count("vod_id=202"));
        });

        [Fact]
        public void EndOfMediaPlaysNextRepeatsOrStopsByMode() => Session.Run(dir =>
        {
            using var s = PlayFirstFilm();
            var mode = s.Get<Button>("btnRepeatToggle");
            // Jumping to 95 % reaches the end of the media within seconds, which triggers the
            // repeat mode.
            s.Seek(0.95);
            s.Playing(Second);
            Assert.Equal(1, s.Selected);

            s.Click("btnRepeatToggle");
            // The modes cycle ➡️ (next), 🔂 (repeat one), X (stop) and back to ➡️.
            Assert.Equal("🔂", mode.Text);
            int plays = Stub.Provider.Count("vod_id=202");
            s.Seek(0.95);
            Session.Until(() => Stub.Provider.Count("vod_id=202") > plays);
            s.Playing(Second);
            Assert.Equal(1, s.Selected);

            s.Click("btnRepeatToggle");
            Assert.Equal("X", mode.Text);
            plays = Stub.Provider.Count("vod_id=202");
            s.Seek(0.95);
            Session.Until(() => s.Player.State == VLCState.Ended && s.Get<Button>("btnPlayPause").Text == "▶");
            Session.Pump(500);
            // In X mode the end fetches nothing more, so the film count stays as it was.
            Assert.Equal(plays, Stub.Provider.Count("vod_id=202"));
            s.Click("btnRepeatToggle");
            Assert.Equal("➡️", mode.Text);
        });

        [Fact]
        public void SettingsMenuSwitchesAudioTrackAndSubtitle() => Session.Run(dir =>
        {
            using var s = PlayFirstFilm();
            var audio = s.Get<ToolStripMenuItem>("audioTracksMenuItem");
            var subtitles = s.Get<ToolStripMenuItem>("subtitleTracksMenuItem");
            // The menus fill only after playback starts; Kapalı is one of the subtitle entries.
            Session.Until(() => audio.DropDownItems.Count >= 3 && subtitles.DropDownItems.Count >= 2);
            s.Click("btnSettings");
            var menu = s.Get<ContextMenuStrip>("settingsMenu");
            Assert.True(menu.Visible);
            Assert.Equal(new[] { "Ses Dili", "Altyazı" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            menu.Close();

            var turkish = audio.DropDownItems.Cast<ToolStripItem>().First(i => i.Text.Contains("Türkçe"));
            // Each menu item's Tag holds the track id that is handed to the player.
            int id = (int)turkish.Tag;
            turkish.PerformClick();
            Session.Until(() => s.Player.AudioTrack == id);
            // Exactly one audio item may be checked, and it must be the chosen track.
            Assert.True(audio.DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Checked).Tag.Equals(id));

            var subtitle = subtitles.DropDownItems.Cast<ToolStripItem>().Last();
            id = (int)subtitle.Tag;
            subtitle.PerformClick();
            Session.Until(() => s.Player.Spu == id);
            subtitles.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Kapalı").PerformClick();
            // Kapalı turns subtitles off, which the player reports as track -1.
            Session.Until(() => s.Player.Spu == -1);
        });

        [Fact]
        public void FullscreenByButtonOrDoubleClickEscLeavesAndIdleControlsHide() => Session.Run(dir =>
        {
            using var s = new Session();
            var left = s.Get<Panel>("pnlLeft");
            var controls = s.Get<Panel>("pnlControls");
            s.Click("btnFullscreen");
            Assert.Equal(FormBorderStyle.None, s.Form.FormBorderStyle);
            Assert.False(left.Visible);
            s.Key(Keys.Escape);
            Assert.Equal(FormBorderStyle.Sizable, s.Form.FormBorderStyle);
            Assert.True(left.Visible && controls.Visible);

            var overlay = s.Get<Panel>("pnlOverlay");
            var bounds = s.Form.Bounds;
            Session.Raise(overlay, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(FormBorderStyle.None, s.Form.FormBorderStyle);
            // Fullscreen covers the primary screen, and Esc restores the exact bounds from before.
            Assert.Equal(Screen.PrimaryScreen.Bounds, s.Form.Bounds);
            Assert.False(left.Visible);
            s.Key(Keys.Escape);
            Assert.Equal(bounds, s.Form.Bounds);
            Session.Raise(overlay, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(FormBorderStyle.None, s.Form.FormBorderStyle);
            Assert.False(left.Visible);
            Session.Raise(overlay, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(FormBorderStyle.Sizable, s.Form.FormBorderStyle);
            Assert.True(left.Visible);

            // After 3.5 s idle in windowed mode the controls and list hide; any key brings them
            // back.
            Session.Pump(3500);
            Assert.False(controls.Visible || left.Visible);
            s.Key(Keys.A);
            Assert.True(controls.Visible && left.Visible);
        });

        [Fact]
        public void KeysPauseJumpAndMoveThroughTheList() => Session.Run(dir =>
        {
            using var s = PlayFirstFilm();
            s.Key(Keys.Space);
            Session.Until(() => s.Player.State == VLCState.Paused && s.Get<Button>("btnPlayPause").Text == "▶");
            long paused = s.Player.Time;
            s.Key(Keys.Right);
            Session.Until(() => s.Player.Time >= paused + 9000);
            s.Key(Keys.Left);
            Session.Until(() => s.Player.Time < paused + 5000);
            s.Key(Keys.Down);
            s.Playing(Second);
            Assert.Equal(1, s.Selected);
            s.Key(Keys.Up);
            s.Playing(First);
            Assert.Equal(0, s.Selected);
            // Ten quick alternating presses end on Up, so the first film must be the one left
            // playing.
            for (int i = 0; i < 10; i++)
            {
                s.Key(i % 2 == 0 ? Keys.Down : Keys.Up);
                Session.Pump(50);
            }
            s.Playing(First);
            Assert.Equal(0, s.Selected);
        });
    }
}
