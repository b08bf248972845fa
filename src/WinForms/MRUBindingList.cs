using System.Collections.Generic;
using System.ComponentModel;

namespace SYVANEX.WinForms {
    /// <summary>
    /// Класс List, обеспечивает механизм MRU.
    /// </summary>
    public class MRUBindingList<T> : BindingList<T> {
        /// <summary>
        /// Максимальное кол-во элементов.
        /// </summary>
        public int MaxSize {
            get => maxSize;
            set {
                if (maxSize != value) {
                    if (value < Count) {
                        // Trims from the end, dropping the oldest entries. Going from 10 items to
                        // MaxSize 8 removes indices 9 and 8. A negative value empties the list.
                        for (int i = Count - 1; i >= value && i >= 0; i--)
                            RemoveAt(i);
                    }
                    maxSize = value;
                }
            }
        }

        /// <summary>
        /// Поиск/вставка в самое начало.
        /// </summary>
        public void Push(T value) {
            int index = IndexOf(value);
            if (index < 0) { // нет в списке
                Insert(0, value);
                // A new entry evicts the oldest ones beyond MaxSize.
                while (Count > MaxSize)
                    RemoveAt(Count - 1);
            } else { // есть в списке
                // An existing entry moves to the front by shifting earlier entries down one slot.
                // Count is unchanged, so nothing is trimmed.
                for (int i = index; i > 0; --i)
                    this[i] = this[i - 1];
                this[0] = value;
            }
        }

        private int maxSize = 8;
    }
}
