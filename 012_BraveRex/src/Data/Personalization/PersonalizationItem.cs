using System;



#pragma warning disable 1591

namespace BraveRex.Data.Personalization
{
    /// <summary>
    /// An object suitable for displaying inside of one of the Personalization panels.
    /// </summary>
    public class PersonalizationItem : BaseData
    {
        Location location;
        Alignment align;
		int localPos;
        bool bDefault = false;
        object item = null;


        public PersonalizationItem() { }

        /// <summary>
        /// A new item holding the empty value of the given type: an empty text, no picture or
        /// the default date.
        /// </summary>
        public PersonalizationItem(Type itemType)
        {
            if (itemType == typeof(string)) item = string.Empty;
            else if (itemType == typeof(byte[])) item = new byte[0];
            else if (itemType != null) item = Activator.CreateInstance(itemType);
        }

        #region Events

        /// <summary>
        /// Event raised when the value of a property has been changed.
        /// </summary>
        public event EventHandler<ItemChangedEventArgs> ItemChanged;

        #endregion Events


        #region Properties

        /// <summary>
        /// The overall placement of items.
        /// </summary>
        public Location Placement
        {
            get { return location; }

            set
            {
                // Returning early on an equal value keeps listeners from seeing changes where old
                // and new match.
                if (value == location)
                    return;

                Location old = location;
                location = value;

                if (ItemChanged != null)
                {
                    // The event is raised before PropertyChanged, so ItemChanged handlers run
                    // before binding updates.
                    ItemChanged(this, new ItemChangedEventArgs(old, location, align, localPos));
                }

                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Placement of item vertically in panel.
        /// </summary>
        public Alignment Align
        {
            get { return align; }

            set
            {
                if (value == align)
                    return;

                Alignment old = align;
                align = value;

                if (ItemChanged != null)
                {
                    // The arguments carry the old and new alignment first, followed by the
                    // unchanged location and position.
                    ItemChanged(this, new ItemChangedEventArgs(old, align, location, localPos));
                }

                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Gets only the encoded position of this item.  This position
        /// is comprised of both placement and local position.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int OverallPosition
        {
            // Operator precedence binds subtraction before OR, so this is (65535 - localPos) |
            // location | align. A lower local position yields a larger value, e.g. localPos 2
            // gives 65533 before the flags are merged in.
            get { return 65535 - localPos | (int)location | (int)align; }
        }


        /// <summary>
        /// Gets or sets only the decoded local position within the parent tab.
        /// </summary>
        public int LocalPosition
        {
            get { return localPos; }

            set
            {
                // Negative positions and unchanged values are dropped without raising ItemChanged
                // or PropertyChanged.
                if (value == localPos || value < 0)
                    return;

                int old = localPos;
                localPos = value;

                if (ItemChanged != null)
                {
                    ItemChanged(this, new ItemChangedEventArgs(old, localPos, location, align));
                }

                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Quick increment of local position.
        /// </summary>
        public void IncrementPosition()
        {
            // Goes through the LocalPosition setter, so listeners are notified and the
            // non-negative rule applies.
            this.LocalPosition += 1;
        }


        /// <summary>
        /// Gets or sets whether or not this item was created for default personalization display.
        /// </summary>
        public bool IsDefault
        {
            get { return bDefault; }

            set
            {
                // Unlike the other setters, there is no equality check, so assigning the same
                // value still raises both notifications.
                bDefault = value;

                if (ItemChanged != null)
                {
                    ItemChanged(this, new ItemChangedEventArgs(item, location, align, localPos));
                }

                OnPropertyChanged();

                // Date depends on bDefault, so bindings to Date must be refreshed when this flag
                // changes.
                if (ItemType == typeof(DateTime))
                    OnPropertyChanged("Date");
            }
        }

        /// <summary>
        /// Gets or sets the underlying item that this item holds.
        /// </summary>
        public object Item
        {
            get { return item; }
            set
            {                
                // Only ItemChanged is raised here; the Text, Date and Bitmap views are not sent
                // property notifications.
                item = value;

                if (ItemChanged != null)
                {
                    ItemChanged(this, new ItemChangedEventArgs(item, location, align, localPos));
                }
            }
        }


        /// <summary>
        /// Gets or sets text representation of item.  If not a string in backing item, returns String.Empty.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string Text
        {
            get
            {
                string text = item as string;
                // Only an exact string type is returned; null or any other backing type gives
                // String.Empty.
                return item == null || item.GetType() != typeof(string) ? string.Empty : text;
            }

            set
            {
                item = value;

                if (ItemChanged != null)
                {
                    ItemChanged(this, new ItemChangedEventArgs(item, location, align, localPos));
                }

                OnPropertyChanged();
                // Text, Date and Bitmap all write the same backing item, so Item is announced as
                // changed too.
                OnPropertyChanged("Item");
            }
        }


        /// <summary>
        /// Gets or sets Date representation of item.  If not a Date in backing item, or if this is a default item, returns DateTime.Today.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public System.DateTime Date
        {
            get
            {
                // A default item always reports today's date, even when a DateTime is stored.
                return item == null || item.GetType() != typeof(DateTime) || bDefault ? System.DateTime.Today : (DateTime)item;
            }

            set
            {
                item = value;

                if (ItemChanged != null)
                {
                    ItemChanged(this, new ItemChangedEventArgs(item, location, align, localPos));
                }

                OnPropertyChanged();
                OnPropertyChanged("Item");
            }
        }


        /// <summary>
        /// Gets or sets byte array representation of item.  If not a byte array in backing item, returns zero length byte array.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public byte[] Bitmap
        {
            get
            {
                // A fresh empty array is built on each read when the backing item is not a byte
                // array, so callers never receive null.
                byte[] bytes = item == null || item.GetType() != typeof(byte[]) ?
                    new byte[0] : item as byte[];

                return bytes;
            }

            set
            {
                item = value;

                if (ItemChanged != null)
                {
                    ItemChanged(this, new ItemChangedEventArgs(item, location, align, localPos));
                }

                OnPropertyChanged();
                OnPropertyChanged("Item");
            }
        }


        /// <summary>
        /// Returns the backing item's type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Type ItemType
        {
            get { return item == null ? null : item.GetType(); }
        }

        #endregion Properties
    }
}
