// Stand-in for AxWMPLib.AxWindowsMediaPlayer, Windows Media Player's ActiveX control, which
// Mono cannot host. It only keeps the members ExtractorVideo uses and shows the file it was given.
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AxWMPLib
{
    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        string url = "";

        public AxWindowsMediaPlayer()
        {
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        public AxHost.State OcxState { get; set; }

        public string URL
        {
            get { return url; }
            set { url = value ?? ""; Text = Path.GetFileName(url); Invalidate(); }
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
        }
    }
}
