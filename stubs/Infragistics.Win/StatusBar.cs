// Stand-in for Infragistics.Win.UltraWinStatusBar (outside library, not in this repo), written from its callers in
// src/: a StatusStrip whose panels are status labels showing their Text.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusBar : StatusStrip
    {
        public UltraStatusBar()
        {
            MinimumSize = new Size(0, 22);
            Panels = new ItemList<UltraStatusPanel>(p => Items.Add(p.Label));
        }

        public ItemList<UltraStatusPanel> Panels { get; private set; }
    }

    public class UltraStatusPanel
    {
        internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel("");

        public string Key { get; set; }
        public int Width { get; set; }
        public string Text { get { return Label.Text; } set { Label.Text = value; } }
        public string ToolTipText { get { return Label.ToolTipText; } set { Label.ToolTipText = value; } }
    }
}
