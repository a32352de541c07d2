// Stand-in for Infragistics.Win.UltraWinEditors (outside library, not in this repo), written from its callers in
// src/: a text box with "..." buttons on its right that raise EditorButtonClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    /// <summary>
    /// Carries no data in this stub, whereas the Infragistics args give the clicked button, so
    /// handlers here cannot tell several right-hand buttons apart.
    /// </summary>
    public class EditorButtonEventArgs : EventArgs { }

    public class EditorButton { }

    public class UltraTextEditor : Panel, ISupportInitialize
    {
        readonly TextBox box = new TextBox { Dock = DockStyle.Fill };
        Appearance appearance;

        public UltraTextEditor()
        {
            Controls.Add(box);
            box.Click += (s, e) => OnClick(e);
            ButtonsRight = new ItemList<EditorButton>(b =>
            {
                Button button = new Button { Text = "...", Width = 22, Dock = DockStyle.Right };
                button.Click += (s, e) => { if (EditorButtonClick != null) EditorButtonClick(this, new EditorButtonEventArgs()); };
                Controls.Add(button);
            });
        }

        public event EditorButtonEventHandler EditorButtonClick;

        public ItemList<EditorButton> ButtonsRight { get; private set; }
        public override string Text { get { return box.Text; } set { box.Text = value; } }
        public override Color BackColor { get { return box.BackColor; } set { box.BackColor = value; } }
        public bool ReadOnly { get { return box.ReadOnly; } set { box.ReadOnly = value; } }

        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; if (!value.BackColor.IsEmpty) box.BackColor = value.BackColor; }
        }

        public new bool Focus() { return box.Focus(); }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}
