// Stand-in for LibVLCSharp.WinForms.VideoView (the LibVLCSharp.WinForms package is not served
// here): a plain Control that hands its native window to the media player once its handle exists.
// On X11 libvlc draws straight into the window it is given, so it gets the front child's window
// (Form1's overlay panel, which would otherwise cover the picture) when there is one.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace LibVLCSharp.WinForms
{
    public class VideoView : Control, ISupportInitialize
    {
        private MediaPlayer _mediaPlayer;

        public MediaPlayer MediaPlayer
        {
            get => _mediaPlayer;
            set
            {
                _mediaPlayer = value;
                if (IsHandleCreated) Attach();
            }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Attach();
        }

        private void Attach()
        {
            if (_mediaPlayer == null) return;
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                _mediaPlayer.XWindow = (uint)(Controls.Count > 0 ? Controls[0] : this).Handle.ToInt64();
            else
                _mediaPlayer.Hwnd = Handle;
        }
    }
}
