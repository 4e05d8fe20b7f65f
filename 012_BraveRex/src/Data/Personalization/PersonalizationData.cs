/*
 * Holds the header and footer settings as a sorted dictionary of named items and tracks every
 * item's ItemChanged event, so that any edit marks the data as changed. When an item moves, the
 * handler first closes the gap it left in its old slot and then makes room in its new slot. A slot
 * is a placement plus an alignment. The handler then rebuilds six display texts, one per header or
 * footer slot, that list item names by position. Every path that adds or replaces an item has to
 * subscribe it: the Items setter and both indexer accessors do this.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace BraveRex.Data.Personalization
{
    /// <summary>
    /// Настроечные данные верхнего и нижнего колонтитулов
    /// </summary>
    public class PersonalizationData : UnitBase
    {
        /// <summary>
        /// Shared by all instances; the indexer getter uses it to get the element type when it
        /// creates an item for a name it has not seen before.
        /// </summary>
        private static PersonalizationElements.ElementTypeMap elementNameType;

        /// <summary>
        /// The entry that keeps the format state: stored with the items, never printed.
        /// </summary>
        public const string FORMATSTATE_NAME = "FormatState";

        static PersonalizationData()
        {
            elementNameType = new PersonalizationElements.ElementTypeMap();
        }

        private SerializableSortedList<string, PersonalizationItem> items = new SerializableSortedList<string, PersonalizationItem>();
        /// <summary>
        /// Словарь свойств элементов
        /// </summary>
        public SerializableSortedList<string, PersonalizationItem> Items
        {
            get { return items; }
            set 
            {
                // Handlers move from the old collection's items to the new one's, so items in a
                // replaced collection no longer mark this object as changed; assigning the same
                // collection again leaves its subscriptions as they are.
                if (items != value)
                {
                    if (items != null)
                        foreach (PersonalizationItem item in items.Values)
                            item.ItemChanged -= new EventHandler<ItemChangedEventArgs>(PersonalizationData_ItemChanged);
                    if (value != null)
                        foreach (PersonalizationItem item in value.Values)
                            item.ItemChanged += new EventHandler<ItemChangedEventArgs>(PersonalizationData_ItemChanged);
                }
                items = value; 
            }
        }

        /// <summary>
        /// Возвращает элементы, видимые на печати
        /// </summary>
        /// <returns>Список видимых элементов</returns>
        public PersonalizationList GetData()
        {
            var result = new PersonalizationList();
            // Only printable entries are returned: items placed at Location.None and the
            // format-state entry are skipped, and each entry is keyed by its OverallPosition.
            foreach (var item in Items)
                if (item.Value.Placement != Location.None && item.Key != FORMATSTATE_NAME)
                    result.Add(item.Value.OverallPosition, 
                        new KeyValuePair<string,PersonalizationItem>(item.Key, item.Value));
            return result;
        }

        /// <summary>
        /// Возвращает ссылку на объект свойств элемента по его имени
        /// </summary>
        public PersonalizationItem this[string name]
        {
            get
            {
                PersonalizationItem result;
                // Reading an unknown name creates, stores and subscribes a new item, so a plain
                // read can grow Items; it raises no PropertyChanged and does not set IsChanged.
                if (!Items.ContainsKey(name))
                {
                    result = new PersonalizationItem(elementNameType[name]);
                    Items.Add(name, result);
                    result.ItemChanged += new EventHandler<ItemChangedEventArgs>(PersonalizationData_ItemChanged);
                }
                else
                    result = Items[name];
                return result;
            }
            set
            {
                bool exists = Items.ContainsKey(name);
                if (exists)
                {
                    PersonalizationItem item = Items[name];
                    // Replacing an item with the same reference skips the resubscription, but
                    // "Item[]" is still raised below.
                    if (item != value)
                    {
                        item.ItemChanged -= new EventHandler<ItemChangedEventArgs>(PersonalizationData_ItemChanged);
                        item = value;
                        item.ItemChanged += new EventHandler<ItemChangedEventArgs>(PersonalizationData_ItemChanged);
                        Items[name] = item;
                    }
                }
                else
                {
                    // The value must not be null, because the subscription on the next line
                    // dereferences it.
                    Items.Add(name, value);
                    value.ItemChanged += new EventHandler<ItemChangedEventArgs>(PersonalizationData_ItemChanged);
                }
                OnPropertyChanged("Item[]");
            }
        }

        private bool _HeaderOnEachPage;
        /// <summary>
        /// Требуется ли печатать верхний колонтитул на каждой странице
        /// </summary>
        public bool HeaderOnEachPage
        {
            get { return _HeaderOnEachPage; }
            set 
            {
                _HeaderOnEachPage = value;
                OnPropertyChanged("HeaderOnEachPage");
            }
        }

        private bool _FooterOnEachPage;
        /// <summary>
        /// Требуется ли печатать нижний колонтитул на каждой странице
        /// </summary>
        public bool FooterOnEachPage
        {
            get { return _FooterOnEachPage; }
            set
            {
                _FooterOnEachPage = value;
                OnPropertyChanged("FooterOnEachPage");
            }
        }
 
        private bool isChanged;
        /// <summary>
        /// Данные страницы были изменены
        /// </summary>
        [XmlIgnore]
        public bool IsChanged
        {
            get
            {
                return isChanged;
            }
            set
            {
                isChanged = value;
                OnPropertyChanged("IsChanged");
            }
        }

        /// <summary>
        /// Guards against re-entry: any ItemChanged raised while the handler runs, including by the
        /// position edits it makes on other items, is ignored.
        /// </summary>
        private bool isUpdatingPositions;
        private void PersonalizationData_ItemChanged(object sender, ItemChangedEventArgs e)
        {
            if (isUpdatingPositions) return;
            PersonalizationItem item = sender as PersonalizationItem;
            if (item == null) return;
            isUpdatingPositions = true;
            // The old slot is compacted before the new one is opened. Example: Header/Left holds
            // A0, B1, C2 and B moves to Header/Right (X0, Y1) at position 1. C becomes 1, Y
            // becomes 2 and B gets 1.
            if (e.IsPositionChanged)
            {
                OnItemPositionChanged(item, e.OldPlacement, e.OldAlign, e.OldPosition);
                OnItemOtherPositionsChanged(item, e.NewPlacement, e.NewAlign, e.NewPosition);
                RefreshTexts();
            }
            // Set for every item change, not only for moves; only moves refresh the texts.
            IsChanged = true;
            isUpdatingPositions = false;
        }

        /// <summary>
        /// Each other item in the vacated slot that sat after the old position moves up one,
        /// closing the gap; the sender is skipped because it no longer belongs there.
        /// </summary>
        private void OnItemPositionChanged(PersonalizationItem sender, Location placement, Alignment align, int position)
        {
            foreach (PersonalizationItem item in Items.Values)
                if (item != sender && item.Placement == placement && item.Align == align && item.LocalPosition > position)
                    item.LocalPosition--;
        }

        /// <summary>
        /// Items at or after the requested position shift down one. The sender then takes the place
        /// right after the highest item below the requested position, so no gaps are left.
        /// Requesting 5 in a slot holding 0 and 1 gives the sender 2 and shifts nothing. An empty
        /// slot gives 0.
        /// </summary>
        private void OnItemOtherPositionsChanged(PersonalizationItem sender, Location placement, Alignment align, int position)
        {
            int maxPos = -1;
            foreach (PersonalizationItem item in Items.Values)
                if (item != sender && item.Placement == placement && item.Align == align)
                {
                    if (item.LocalPosition < position)
                    {
                        if (item.LocalPosition > maxPos)
                            maxPos = item.LocalPosition;
                    }
                    else
                        item.LocalPosition++;
                }
            sender.LocalPosition = maxPos + 1;
        }

        /// <summary>
        /// Вызывает событие PropertyChanged
        /// </summary>
        /// <param name="propertyName">Имя свойства</param>
        protected override void OnPropertyChanged(string propertyName)
        {
            // Only forwards to the base class.
            base.OnPropertyChanged(propertyName);
        }


        /// <summary>
        /// The six text properties are excluded from XML because RefreshTexts derives them from
        /// Items; after loading they stay empty until RefreshTexts is called.
        /// </summary>
        private string _HLText;
        /// <summary>
        /// Текст слева вверху
        /// </summary>
        [XmlIgnore]
        public string HLText
        {
            get { return _HLText; }
            set
            {
                _HLText = value;
                OnPropertyChanged("HLText");
            }
        }

        private string _HMText;
        /// <summary>
        /// Текст по центру вверху
        /// </summary>
        [XmlIgnore]
        public string HMText
        {
            get { return _HMText; }
            set
            {
                _HMText = value;
                OnPropertyChanged("HMText");
            }
        }

        private string _HRText;
        /// <summary>
        /// Текст справа вверху
        /// </summary>
        [XmlIgnore]
        public string HRText
        {
            get { return _HRText; }
            set
            {
                _HRText = value;
                OnPropertyChanged("HRText");
            }
        }

        private string _FLText;
        /// <summary>
        /// Текст слева внизу
        /// </summary>
        [XmlIgnore]
        public string FLText
        {
            get { return _FLText; }
            set
            {
                _FLText = value;
                OnPropertyChanged("FLText");
            }
        }

        private string _FMText;
        /// <summary>
        /// Текст по центру внизу
        /// </summary>
        [XmlIgnore]
        public string FMText
        {
            get { return _FMText; }
            set
            {
                _FMText = value;
                OnPropertyChanged("FMText");
            }
        }

        private string _FRText;
        /// <summary>
        /// Текст справа внизу
        /// </summary>
        [XmlIgnore]
        public string FRText
        {
            get { return _FRText; }
            set
            {
                _FRText = value;
                OnPropertyChanged("FRText");
            }
        }

        /// <summary>
        /// Обновляет свойства *******Text в соответствии с содержанием элементов 
        /// настройки колонтитулов
        /// </summary>
        public void RefreshTexts()
        {
            // Called by the item handler after a move; if Items is changed in any other way, this
            // must be called again to keep the texts current.
            HLText = GetText(Location.Header, Alignment.Left);
            HMText = GetText(Location.Header, Alignment.Middle);
            HRText = GetText(Location.Header, Alignment.Right);
            FLText = GetText(Location.Footer, Alignment.Left);
            FMText = GetText(Location.Footer, Alignment.Middle);
            FRText = GetText(Location.Footer, Alignment.Right);
        }

        /// <summary>
        /// Collects the English names of the items in one slot, keyed by LocalPosition. Two items
        /// with the same LocalPosition in one slot make SortedList.Add throw an ArgumentException.
        /// </summary>
        private string GetText(Location placement, Alignment align)
        {
            StringBuilder buff = new StringBuilder();
            SortedList<int, string> list = new SortedList<int, string>();
            foreach (var item in Items)
                if (item.Value.Placement == placement && item.Value.Align == align)
                    list.Add(item.Value.LocalPosition, (string)PersonalizationElements.ElementTypeMap.GetEnglishName(item.Key));

            // Lines run from the highest position down, numbered by their index in the sorted list
            // rather than by LocalPosition. Positions 0, 2 and 5 holding A, B and C give "2. C",
            // "1. B" and "0. A".
            for (int i = list.Count - 1; i >= 0; i--)
            {
                buff.Append(i.ToString());
                buff.Append(". ");
                buff.Append(list.Values[i]);
                // Lines are separated only by newlines, with none at the end, and an empty slot
                // yields an empty string.
                if (i > 0)
                    buff.Append(Environment.NewLine);
            }
            return buff.ToString();
        }
    }
}
