// Stand-in for Infragistics.Win.UltraWinSchedule (outside library, not in this repo), written from its callers in
// src/: a date picker with a check box; Value is the picked DateTime, or DBNull.Value when no date is set (Text "").
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
    {
        public UltraCalendarCombo()
        {
            ShowCheckBox = true;
            DateButtons = new ItemList<CalendarCombo.DateButton>(null);
        }

        public ItemList<CalendarCombo.DateButton> DateButtons { get; private set; }
        public int NonAutoSizeHeight { get; set; }
        public string NullDateLabel { get; set; }

        public DateTime DateTime
        {
            get { return base.Value; }
            set { Value = value; }
        }

        public new string Format
        {
            get { return CustomFormat; }
            set { CustomFormat = value; base.Format = DateTimePickerFormat.Custom; }
        }

        public new object Value
        {
            get { return Checked ? (object)base.Value : DBNull.Value; }
            set
            {
                if (value is DateTime) base.Value = (DateTime)value;
                Checked = value is DateTime;
            }
        }

        public override string Text
        {
            get { return Checked ? base.Text : ""; }
            set { if (string.IsNullOrEmpty(value)) Checked = false; else base.Text = value; }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    public class DateButton { }
}
