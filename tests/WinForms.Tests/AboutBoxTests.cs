using System.Windows.Forms;
using SYVANEX.WinForms;
using Xunit;

// Windows Forms under Mono wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SYVANEX.WinForms.Tests {
    public class AboutBoxTests {
        [Fact]
        public void CloseButtonEndsDialogWithCancel() {
            using (var box = new AboutBoxBase()) {
                box.Shown += (s, e) => {
                    ((Button)box.Controls["closeButton"]).PerformClick();
                    // Ends the dialog otherwise, so that a dead button fails rather than hangs.
                    if (box.DialogResult == DialogResult.None) box.DialogResult = DialogResult.Abort;
                };
                // ShowDialog blocks until the Shown handler ends it. Cancel proves the close
                // button carries DialogResult.Cancel.
                Assert.Equal(DialogResult.Cancel, box.ShowDialog());
            }
        }

        [Fact]
        public void SplashHasNoBorderAndEndsAboveCloseButton() {
            using (var box = new AboutBoxBase()) {
                Control closeButton = box.Controls["closeButton"];
                box.ShowAsSplash();
                Assert.True(box.Visible);
                Assert.Equal(FormBorderStyle.None, box.FormBorderStyle);
                // The splash stops one pixel above the close button, which keeps the button out of
                // view.
                Assert.Equal(closeButton.Top - 1, box.ClientSize.Height);
            }
        }
    }
}
