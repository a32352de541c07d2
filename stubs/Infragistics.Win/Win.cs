// Stand-in for Infragistics.Win (outside library, not in this repo): the shared appearance settings and enums
// of the Infragistics WinForms controls, written from its callers in src/. Colours and styles are kept, not drawn.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { True, False }

    public enum TextPlacement { BeforeText, BelowControl, BelowImage, Indent, LeftOfImage, Right, RightOfImage }

    public class Appearance
    {
        public object Image { get; set; }
        public Color BackColor { get; set; }
    }

    public class ItemList<T> : Collection<T>
    {
        readonly Action<T> added;

        internal ItemList(Action<T> added) { this.added = added; }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (added != null) added(item);
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items) Add(item);
        }
    }
}
