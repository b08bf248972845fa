using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace SYVANEX.WinForms {
    /// <summary>
    /// ComboBox supporting MRU behavior. To activate it you must set MRUCapacity and SaveableList.
    /// </summary>
    public class MRUComboBox : ComboBox {
        /// <summary>
        /// Read only inside the SaveableList setter, so set it before assigning SaveableList.
        /// </summary>
        [DefaultValue(true)]
        public bool SelectMRUItemOnLoad { get; set; } = true;

        public MRUComboBox() {
        }

        /// <summary>
        /// Maximum number of items that can be in the MRU list.
        /// </summary>
        [DefaultValue(8)]
        public int MRUCapacity {
            get {
                return mruCapacity;
            }

            set {
                if (mruCapacity != value) {
                    mruCapacity = value;
                    // Shrinking drops the oldest items, but SaveableList keeps them until the next
                    // CopyToSaveableList.
                    ShrinkMRU();
                }
            }
        }

        /// <summary>
        /// The list that must reflect saved MRU items.
        /// </summary>
        [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public IList? SaveableList {
            get {
                return saveableList;
            }

            set {
                if (saveableList != value) {
                    saveableList = value;
                    Items.Clear();
                    if (saveableList != null) {
                        // At most MRUCapacity entries are loaded. Null entries are skipped, so
                        // fewer items may appear.
                        int c = Math.Min(saveableList.Count, MRUCapacity);
                        for (int i = 0; i < c; ++i) {
                            object? item = saveableList[i];
                            if (item != null) Items.Add(item);
                        }
                        if (SelectMRUItemOnLoad && saveableList.Count > 0)
                            SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Removes items from the MRU list if there are too many.
        /// </summary>
        private void ShrinkMRU() {
            while (Items.Count > MRUCapacity)
                Items.RemoveAt(Items.Count - 1);
        }

        /// <summary>
        /// Pushes the text of the editbox to the MRU list. To be called when about to search for a user-entered string.
        /// </summary>
        public void PushToMRUList() {
            // Inserting items and setting SelectedIndex change Text. The flag suppresses those
            // TextChanged events.
            pushing = true;
            string text = Text;
            // Text is read once, before the items change it. Matching uses Equals, so string
            // matches are exact and case-sensitive.
            int mruIndex = Items.IndexOf(text);
            if (mruIndex < 0) {
                Items.Insert(0, text);
                ShrinkMRU();
            } else if (mruIndex > 0) {
                for (int i = mruIndex; i > 0; --i)
                    Items[i] = Items[i - 1];
                Items[0] = text;
            }
            // Selecting the first item makes the edit box show the pushed text.
            SelectedIndex = 0;

            CopyToSaveableList();
            pushing = false;
        }

        /// <summary>
        /// Clears the MRU list on Ctrl+Delete.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e) {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Delete && e.Control) {
                Items.Clear();
                // The storage list is emptied too, so the clearing persists.
                CopyToSaveableList();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Copies current items to the SaveableList.
        /// </summary>
        protected void CopyToSaveableList() {
            if (SaveableList != null) {
                // Rewritten wholesale in display order, so index 0 is always the most recent
                // entry.
                SaveableList.Clear();
                foreach (object item in Items)
                    SaveableList.Add(item);
            }
        }

        protected override void OnTextChanged(EventArgs e) {
            // Suppressed events are not raised later.
            if (!pushing)
                base.OnTextChanged(e);
        }

        /// <summary>
        /// The available space for the MRU list in number of items.
        /// </summary>
        private int mruCapacity = 8;
        private IList? saveableList;
        private bool pushing;
    }
}
