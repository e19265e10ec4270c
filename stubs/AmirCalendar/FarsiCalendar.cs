// Stand-in for the AmirCalendar FarsiCalendar date picker: a plain date box (a TextBox filling
// the control) that shows Value's Persian date as "yyyy/MM/dd". Changes made to Value, also in
// place through Value.FarsiSelectedDate, show at once; a valid date typed into the box becomes
// Value.FarsiSelectedDate, and an invalid one is put back when the box loses focus.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AmirCalendar
{
    public class FarsiCalendar : Control
    {
        private readonly TextBox box;
        private FarsiDate value;
        private bool showing;
        private bool typing;

        public FarsiCalendar()
        {
            box = new TextBox();
            box.Dock = DockStyle.Fill;
            box.TextChanged += Box_TextChanged;
            box.Leave += Box_Leave;
            Controls.Add(box);
            Value = new FarsiDate();
        }

        /// <summary>The date shown; never null.</summary>
        public FarsiDate Value
        {
            get { return value; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(Value));
                }
                if (this.value != null)
                {
                    this.value.Changed -= Value_Changed;
                }
                this.value = value;
                this.value.Changed += Value_Changed;
                ShowValue();
            }
        }

        /// <summary>The date as "yyyy/MM/dd"; setting it sets Value.FarsiSelectedDate.</summary>
        public override string Text
        {
            get { return value.FarsiSelectedDate; }
            set { this.value.FarsiSelectedDate = value; }
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (!typing)
            {
                ShowValue();
            }
        }

        private void ShowValue()
        {
            if (InvokeRequired && IsHandleCreated)
            {
                BeginInvoke(new Action(ShowValue));
                return;
            }
            showing = true;
            try
            {
                box.Text = value.FarsiSelectedDate;
                box.ForeColor = SystemColors.WindowText;
            }
            finally
            {
                showing = false;
            }
            OnTextChanged(EventArgs.Empty);
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (showing)
            {
                return;
            }
            int year, month, day;
            bool valid = FarsiDate.TryParse(box.Text, out year, out month, out day);
            box.ForeColor = valid ? SystemColors.WindowText : Color.Red;
            if (valid)
            {
                // The box keeps the text as typed until it loses focus.
                typing = true;
                try
                {
                    value.FarsiSelectedDate = FarsiDate.ToText(year, month, day);
                }
                finally
                {
                    typing = false;
                }
                OnTextChanged(EventArgs.Empty);
            }
        }

        private void Box_Leave(object sender, EventArgs e)
        {
            ShowValue();
        }
    }
}
