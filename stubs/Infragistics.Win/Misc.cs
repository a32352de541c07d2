// Stand-in for Infragistics.Win.Misc (outside library, not in this repo), written from its callers in src/: group
// boxes (the expandable one folds to its caption when its caption is clicked), a label and a button.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Office2003, Office2007, VisualStudio2005 }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// SupportThemes and ViewStyle are only stored in this stub; in Infragistics they choose
        /// how the group box is drawn.
        /// </summary>
        public bool SupportThemes { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class UltraExpandableGroupBox : Panel, ISupportInitialize
    {
        const int CaptionHeight = 22;
        bool expanded = true;

        public UltraExpandableGroupBox() { Padding = new Padding(2, CaptionHeight, 2, 2); }

        public bool SupportThemes { get; set; }
        public GroupBoxViewStyle ViewStyle { get; set; }
        public Size ExpandedSize { get; set; }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (value == expanded) return;
                if (!value) ExpandedSize = Size;
                expanded = value;
                Height = value ? ExpandedSize.Height : CaptionHeight;
                foreach (Control c in Controls)
                {
                    c.Visible = value;
                    if (value) c.Dock = DockStyle.Fill;
                }
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, (expanded ? "▼ " : "► ") + Text, Font, new Point(4, 4), ForeColor);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Y < CaptionHeight) Expanded = !expanded;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class UltraExpandableGroupBoxPanel : Panel { }

    public class UltraLabel : Label { }

    public class UltraButton : Button { }
}
