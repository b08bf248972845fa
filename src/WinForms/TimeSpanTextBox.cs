/*
 * Edits a duration through an "00:00:00" mask. The TimeSpan property is the stored value, and
 * Seconds and MilliSeconds read and write it. Setting it writes Text, while mask validation parses
 * Text back into the field. Invalid input turns the box red and cancels validation.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Drawing;

namespace SYVANEX.WinForms {
    /// <summary>
    /// TextBox for a TimeSpan with TimeSpan validation.
    /// </summary>
    public class TimeSpanTextBox : MaskedTextBox {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan TimeSpan {
            get => timeSpan;

            set {
                if (value != timeSpan) {
                    timeSpan = value;
                    // The guard skips rewriting Text when the value is unchanged.
                    Text = timeSpan.ToString();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public uint Seconds {
            // The cast drops fractions, so 1.9 seconds reads as 1.
            get => (uint)timeSpan.TotalSeconds;

            set => TimeSpan = TimeSpan.FromSeconds(value);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public uint MilliSeconds {
            get => (uint)timeSpan.TotalMilliseconds;

            set => TimeSpan = TimeSpan.FromMilliseconds(value);
        }

        public TimeSpanTextBox() {
            ValidatingType = typeof(TimeSpan);
            InsertKeyMode = InsertKeyMode.Overwrite;
            Mask = "00:00:00";
            Text = Mask;
            TypeValidationCompleted += new TypeValidationEventHandler(TimeSpanTextBox_TypeValidationCompleted);
            // The design-time colour is captured here so it can be restored once a red error state
            // is cleared.
            backColor = BackColor;
        }

        private void TimeSpanTextBox_TypeValidationCompleted(object? sender, TypeValidationEventArgs e) {
            if (e.IsValidInput) {
                if (e.ReturnValue is TimeSpan ts)
                    timeSpan = ts;
                BackColor = backColor;
            } else {
                BackColor = Color.Red;
                // Cancelling validation keeps focus in the box until the text parses.
                e.Cancel = true;
            }
        }

        protected override void OnGotFocus(EventArgs e) {
            // Moves the caret to the hours field, so overwrite typing starts there.
            SelectionStart = 0;
            base.OnGotFocus(e);
        }

        private TimeSpan timeSpan;
        private readonly Color backColor;
    }
}
