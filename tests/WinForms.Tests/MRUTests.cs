/*
 * Checks MRUBindingList ordering and trimming, then MRUComboBox, whose items are filled from the
 * list given as SaveableList and written back to it. Push moves an item to the front and drops any
 * older copy, while MaxSize or MRUCapacity cuts items from the end. Ctrl+Delete is driven through
 * a small subclass that exposes the protected OnKeyUp, since no real key event is raised here.
 */
using System.Linq;
using System.Windows.Forms;
using SYVANEX.WinForms;
using Xunit;

namespace SYVANEX.WinForms.Tests {
    public class MRUBindingListTests {
        [Fact]
        public void PushPutsItemFirstWithoutDuplicateAndTrims() {
            var list = new MRUBindingList<string> { MaxSize = 3 };
            list.Push("a");
            list.Push("b");
            list.Push("c");
            Assert.Equal(new[] { "c", "b", "a" }, list);
            // Pushing an item already present moves it to the front instead of adding a second
            // copy.
            list.Push("a");
            Assert.Equal(new[] { "a", "c", "b" }, list);
            // With three items at MaxSize 3, a new item drops the last and oldest one, b.
            list.Push("d");
            Assert.Equal(new[] { "d", "a", "c" }, list);
        }

        [Fact]
        public void LoweringMaxSizeDropsOldest() {
            // The initializer adds in order, so lowering MaxSize cuts c and d from the end.
            var list = new MRUBindingList<string> { "a", "b", "c", "d" };
            list.MaxSize = 2;
            Assert.Equal(new[] { "a", "b" }, list);
        }
    }

    public class MRUComboBoxTests {
        [Fact]
        public void SaveableListFillsItemsUpToCapacityAndSelectsFirst() {
            var combo = new MRUComboBox { MRUCapacity = 2 };
            // Only the first two of three saved entries fit the capacity of 2.
            combo.SaveableList = new MRUBindingList<string> { "a", "b", "c" };
            Assert.Equal(new[] { "a", "b" }, combo.Items.Cast<string>());
            Assert.Equal(0, combo.SelectedIndex);
            Assert.Equal("a", combo.Text);
        }

        [Fact]
        public void PushPutsTypedTextFirstAndSavesWithoutTextChanged() {
            var saved = new MRUBindingList<string> { "a", "b", "c" };
            var combo = new MRUComboBox { SaveableList = saved };
            combo.Text = "c";
            int changes = 0;
            // Counting starts after Text is set, so only changes caused by the push are counted.
            combo.TextChanged += (s, e) => changes++;
            combo.PushToMRUList();
            Assert.Equal(new[] { "c", "a", "b" }, combo.Items.Cast<string>());
            Assert.Equal(new[] { "c", "a", "b" }, saved);
            // Reordering the items must not raise TextChanged, though the combo's contents change.
            Assert.Equal(0, changes);

            combo.Text = "d";
            // New text goes in front and the saved list grows to four entries.
            combo.PushToMRUList();
            Assert.Equal(new[] { "d", "c", "a", "b" }, saved);
            Assert.Equal("d", combo.Text);
        }

        [Fact]
        public void CtrlDeleteClearsItemsAndSavedList() {
            var saved = new MRUBindingList<string> { "a", "b" };
            var combo = new KeyedComboBox { SaveableList = saved };
            // Delete alone leaves the list; only Delete with Control clears it.
            combo.ReleaseKey(new KeyEventArgs(Keys.Delete));
            Assert.Equal(2, saved.Count);
            combo.ReleaseKey(new KeyEventArgs(Keys.Delete | Keys.Control));
            Assert.Empty(combo.Items);
            Assert.Empty(saved);
        }

        [Fact]
        public void LoweringCapacityDropsOldestItems() {
            var combo = new MRUComboBox { SaveableList = new MRUBindingList<string> { "a", "b", "c" } };
            // Capacity 1 keeps only the newest item, a.
            combo.MRUCapacity = 1;
            Assert.Equal(new[] { "a" }, combo.Items.Cast<string>());
        }

        private class KeyedComboBox : MRUComboBox {
            /// <summary>
            /// OnKeyUp is protected, so this wrapper lets the test raise it directly.
            /// </summary>
            public void ReleaseKey(KeyEventArgs e) => OnKeyUp(e);
        }
    }
}
