/*
 * Checks TimeSpanTextBox: the time shows as hh:mm:ss whether it is set as a TimeSpan, as Seconds
 * or as MilliSeconds, and the handler it registers for type validation marks rejected input red
 * and stores accepted input. Because that event is not raised here, the handler is taken from the
 * component's event list by reflection and called by hand.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SYVANEX.WinForms;
using Xunit;

namespace SYVANEX.WinForms.Tests {
    public class TimeSpanTextBoxTests {
        [Fact]
        public void SettingTimeShowsItAsHoursMinutesSeconds() {
            var box = new TimeSpanTextBox { TimeSpan = new TimeSpan(1, 2, 3) };
            Assert.Equal("01:02:03", box.Text);
            // 3725 seconds is 1 hour, 2 minutes and 5 seconds.
            box.Seconds = 3725;
            Assert.Equal("01:02:05", box.Text);
            // 7,384,000 ms is 7384 s: 2 h (7200 s), 3 min (180 s) and 4 s.
            box.MilliSeconds = 7_384_000;
            Assert.Equal("02:03:04", box.Text);
        }

        [Fact]
        public void ValidationMarksBadInputRedAndTakesGoodInput() {
            var box = new TimeSpanTextBox();
            // The starting color, expected back once good input is validated.
            Color color = box.BackColor;
            TypeValidationEventHandler validated = RegisteredHandler(box);

            // The second argument false marks the text as not parsed.
            var bad = new TypeValidationEventArgs(typeof(TimeSpan), false, null, "bad");
            validated(box, bad);
            Assert.True(bad.Cancel);
            Assert.Equal(Color.Red, box.BackColor);

            var good = new TypeValidationEventArgs(typeof(TimeSpan), true, new TimeSpan(0, 4, 5), "");
            validated(box, good);
            Assert.False(good.Cancel);
            Assert.Equal(new TimeSpan(0, 4, 5), box.TimeSpan);
            Assert.Equal(color, box.BackColor);
        }

        // Mono never raises TypeValidationCompleted, so the test takes the handler that the constructor registered.
        private static TypeValidationEventHandler RegisteredHandler(TimeSpanTextBox box) {
            // Component.Events is protected, so it is read by reflection.
            var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box, null);
            // MaskedTextBox keeps its event keys in private static fields; looking each up and
            // keeping the one TypeValidationEventHandler finds the registered handler, and Single
            // throws unless there is exactly one.
            return typeof(MaskedTextBox).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .Select(f => events[f.GetValue(null)]).OfType<TypeValidationEventHandler>().Single();
        }
    }
}
