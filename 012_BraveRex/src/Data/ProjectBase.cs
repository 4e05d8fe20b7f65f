/*
 * Keeps a project's elements and issues, plus editable working copies (General, Element, Issue) of
 * the selected issue and its element. Selecting an issue through IssueIndex or SelectedIssue calls
 * EditIssue, which XML-clones the stored issue and its element into those working copies. AddIssue
 * names the working issue and passes it to UpdateIssue. Issues point at elements by ElementIndex
 * and carry their own Index, so RemoveIssue renumbers both when it removes an issue and perhaps
 * its element. The change handler on both collections attaches added items to this project and
 * detaches removed ones.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Serialization;
namespace BraveRex.Data
{
    public abstract partial class ProjectBase<TProject, TGeneral, TElement, TIssue> : CommonData
        where TProject : ProjectBase<TProject, TGeneral, TElement, TIssue>, new()
        where TGeneral : GeneralBase<TProject, TGeneral, TElement, TIssue>, new()
        where TElement : ElementBase<TProject, TGeneral, TElement, TIssue>, new()
        where TIssue : IssueBase<TProject, TGeneral, TElement, TIssue>, new()
    {
        public class IssueList : ObservableCollection<TIssue> { }
        /// <summary>
        /// Working copy of the general data; the constructor creates it, so it is not null before
        /// the first assignment.
        /// </summary>
        private TGeneral _general;

        public virtual TGeneral General {
            get { return _general; }
            // Detaches the previous copy before swapping it, then attaches the new one; value must
            // be non-null, since its Project is set right away.
            set
            {
                _general.Project = null;
                _general = value;
                _general.Project = this;
                // Raises a change notification with a property name taken from the string lookup
                // table.
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8408));
            }
        }
        public class ElementList : ObservableCollection<TElement> { }
        /// <summary>
        /// Filled once by the static constructor.
        /// </summary>
        protected static readonly string ElementIndexPropertyName;
        protected static readonly string IndexPropertyName;
        /// <summary>
        /// Working copy of the element being edited; it may be a clone, or an element not yet
        /// stored in Elements.
        /// </summary>
        private TElement _element;
        public ElementList Elements { get; } = new ElementList();
        public IssueList Issues { get; } = new IssueList();
        private TIssue _issue;
        /// <summary>
        /// -1 means no stored issue is selected.
        /// </summary>
        private int _issueIndex;
        public TElement Element {
            get { return _element; }
            set
            {
                _element.Project = null;
                _element = value;
                _element.Project = this;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8424));
            }
        }
        public virtual TIssue Issue {
            get { return _issue; }
            set
            {
                _issue.Project = null;
                _issue = value;
                _issue.Project = this;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8442));
            }
        }
        public int IssueIndex {
            get { return _issueIndex; }
            set
            {
                // Any out-of-range value becomes -1; with 3 issues, 5 turns into -1, and
                // EditIssue(-1) returns false and leaves the working copies as they were.
                if (value < 0 || value >= Issues.Count) value = -1;
                // EditIssue runs before the index is stored, so the working copies already match
                // the new selection when the notifications fire.
                EditIssue(value);
                _issueIndex = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8358));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8384));
            }
        }
        public override string ElementName {
            get
            {
                // Reads the working copy, not the stored entry in Elements.
                var element = Element;
                return element.Name;
            }
        }
        public override string IssueName {
            get 
            {
                var issue = Issue;
                return issue.Name;
            }
        }
        [XmlIgnore]
        public bool IsNewElement {
            // A working issue whose ElementIndex falls outside Elements, such as -1, belongs to an
            // element that is not stored yet.
            get { return _issue.ElementIndex < 0 || _issue.ElementIndex >= Elements.Count; }
            set
            {
                // Setting false does nothing.
                if (value)
                {
                    // Marks the element as new, drops the selection, clears user names on the
                    // working element, and resets the element's name to its default if that name
                    // is already taken by a stored element.
                    _issue.ElementIndex = -1;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8456));
                    IsUpdatable = false;
                    _element.ClearUserNames(string.Empty);
                    if (IsElementExist(_element.Name)) _element.SetDefaultName();
                }
            }
        }
        [XmlIgnore]
        public bool IsUpdatable {
            // True only while the index points at a stored issue.
            get { return _issueIndex >= 0 && _issueIndex < Issues.Count; }
            set
            {
                // Setting true has no effect; false clears the selection without calling
                // EditIssue, so the working copies stay as they are.
                if (!value)
                {
                    _issueIndex = -1;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8484));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8510));
                }
            }
        }
        [XmlIgnore]
        public TIssue SelectedIssue {
            get
            {
                // Returns null when nothing is selected.
                if (_issueIndex >= 0 && _issueIndex < Issues.Count) return Issues[_issueIndex];
                return null;
            }
            set 
            {
                // Null, or an issue not in Issues, leaves the selection as it is; the search
                // compares references from the end.
                if (value != null)
                {
                    for (int i = Issues.Count - 1; i >= 0; i--)
                    {
                        if (Issues[i] == value)
                        {
                            IssueIndex = i;
                            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8534));
                            break;
                        }
                    }
                }
            }
        }
        [XmlIgnore]
        public override UnitBase CurrentIssue { get { return SelectedIssue; } }

        [XmlIgnore]
        public override bool IsCalculated {
            // Reads and writes the flag on the working issue.
            get { return _issue.IsCalculated; }
            set { _issue.IsCalculated = value; }
        }

        public TElement this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing.
                if (index < 0 || index >= Elements.Count) return null;
                return Elements[index];
            }
        }

        public TElement this[TIssue issue]
        {
            get
            {
                if (issue == null) return null;
                // A null issue, or one with ElementIndex -1, gives null.
                return this[issue.ElementIndex];
            }
        }

        public TElement this[string issueName]
        {
            get
            {
                // Returns the element of the first issue whose Name matches.
                foreach (var issue in Issues)
                {
                    if (issue.Name != issueName) continue;
                    return this[issue];
                }
                return null;
            }
        }

        protected ProjectBase()
        {
            // The handlers are subscribed before any item is added, so every later item gets
            // attached.
            Elements.CollectionChanged += _Elements_CollectionChanged;
            Issues.CollectionChanged += _Issues_CollectionChanged;
            _issueIndex = -1;
            // The working copies the setters detach must exist before a reader assigns them.
            _general = new TGeneral { Project = this };
            _element = new TElement { Project = this };
            _issue = new TIssue { Project = this };
        }

        public bool EditIssue(int index)
        {
            TIssue originalIssue;
            TElement originalElement;
            TIssue tempIssue;
            TElement tempElement;
            bool found;
            // Each failure path returns false and leaves the working copies untouched.
            if (index >= 0 && index < Issues.Count)
            {
                originalIssue = Issues[index];
                if (originalIssue != null)
                {
                    originalElement = this[originalIssue.ElementIndex];
                    if (originalElement != null)
                    {
                        // The XML clones keep edits to the working copies away from the stored
                        // items; if either clone is null, the result is false.
                        tempIssue = DeepCloner.XMLClone(originalIssue);
                        tempElement = DeepCloner.XMLClone(originalElement);
                        if (tempIssue != null && tempElement != null)
                        {
                            tempElement.ClearUserNames(tempElement.Name);
                            // Each setter detaches the previous working copy before attaching the
                            // clone.
                            Issue = tempIssue;
                            Element = tempElement;
                            found = true;
                        }
                        else found = false;
                    }
                    else found = false;
                }
                else found = false;
            }
            else found = false;
            return found;
        }

        public override bool AddIssue(string issueName)
        {
            bool found;
            // Null or empty names return false and change nothing.
            bool isAddable = !(issueName == null);
            if (isAddable) isAddable = issueName.Length > 0;
            if (isAddable)
            {
                // The selection is dropped before the working issue is named, so IsUpdatable is
                // false when UpdateIssue runs; UpdateIssue's result is returned.
                IsUpdatable = false;
                _issue.Name = issueName;
                found = UpdateIssue(issueName);
            }
            else found = false;
            return found;
        }

        public override bool RemoveIssue(UnitBase issueBase)
        {
            // Anything that is not a TIssue returns false.
            TIssue issue = issueBase as TIssue;
            bool found = false;
            int i;
            if (issue != null)
            {
                // Searches from the end by reference; a match is removed by its position.
                for (i = Issues.Count - 1; i >= 0; i--)
                {
                    if (Issues[i] == issue)
                    {
                        found = true;
                        break;
                    }
                }
                if (found) found = RemoveIssue(i);
            }
            else found = false;
            return found;
        }

        public bool RemoveIssue(int index)
        {
            TIssue issue;
            string issueFullName;
            bool found, closeElement;
            TElement element;
            if (index >= 0 && index < Issues.Count)
            {
                issue = Issues[index];
                // The full name is captured before removal, for removing the report block
                // afterwards.
                issueFullName = issue.FullName;
                Issues.RemoveAt(index);
                // Removing the selected issue drops the selection to -1; if an earlier issue was
                // removed, _issueIndex is shifted down by one.
                if (_issueIndex == index) IsUpdatable = false;
                else if (_issueIndex > index) _issueIndex = _issueIndex - 1;
                // The element is removed only when no remaining issue shares its ElementIndex.
                // With issues pointing at elements [0,1,1], removing issue 0 removes element 0,
                // and the remaining ElementIndex values 1,1 become 0,0.
                closeElement = true;
                foreach (TIssue i in Issues)
                {
                    if (i.ElementIndex == issue.ElementIndex)
                    {
                        closeElement = false;
                        break;
                    }
                }
                if (closeElement)
                {
                    element = this[issue.ElementIndex];
                    // An out-of-range ElementIndex gives null, and then nothing is removed from
                    // Elements.
                    if (element != null) Elements.RemoveAt(issue.ElementIndex);
                    // A working issue that pointed at the removed element becomes a new element;
                    // one that pointed past it shifts down by one.
                    if (_issue.ElementIndex == issue.ElementIndex) IsNewElement = true;
                    else if (_issue.ElementIndex > issue.ElementIndex) _issue.ElementIndex = _issue.ElementIndex - 1;
                }
                foreach (TIssue i in Issues)
                {
                    // Removing issue 1 out of 4 renumbers Index 2 and 3 to 1 and 2.
                    if (i.Index > index) i.Index = i.Index - 1;
                    // When the element was removed, no remaining issue has an equal ElementIndex,
                    // so this shifts only the ones past it.
                    if (closeElement && i.ElementIndex >= issue.ElementIndex) i.ElementIndex = i.ElementIndex - 1;
                }
                // Removes the report block stored under the removed issue's full name.
                ReportFactory.RemoveBlock(issueFullName);
                found = true;
            }
            else found = false;
            return found;
        }

        public override bool IsIssueExist(string issueName) { return SearchIssue(issueName, false); }
        public override bool IsIssueExistExceptCurrent(string issueName) { return SearchIssue(issueName, true); }

        private bool SearchIssue(string issueName, bool exceptCurrent)
        {
            string elementName;
            string issueFullName;
            bool isIssueExist;
            TIssue tempIssue;
            TElement element;
            if (issueName != null)
            {
                // The element name comes from the working element when it is new; otherwise it
                // comes from the stored element at the working issue's ElementIndex.
                if (IsNewElement)
                {
                    element = Element;
                    elementName = element.Name;
                }
                else
                {
                    tempIssue = Issue;
                    element = this[tempIssue.ElementIndex];
                    elementName = element.Name;
                }
                // The candidate full name is built by the working issue from the element name and
                // the issue name.
                issueFullName = _issue.CreateFullName(elementName, issueName);
                isIssueExist = false;
                foreach (TIssue issue in Issues)
                {
                    if (issue.FullName != issueFullName) continue;
                    // With exceptCurrent, a match equal to the working issue's full name is
                    // skipped.
                    if (exceptCurrent && issue.FullName == Issue.FullName) continue;
                    isIssueExist = true;
                    break;
                }
            }
            else isIssueExist = false;
            return isIssueExist;
        }

        public bool IsElementExist(string elementName) { return SearchElement(elementName, false); }
        public bool IsElementExistExceptCurrent(string elementName) { return SearchElement(elementName, true); }

        public bool SearchElement(string elementName, bool exceptCurrent)
        {
            bool isElementExist;
            if (elementName != null)
            {
                isElementExist = false;
                foreach (TElement e in Elements)
                {
                    if (elementName != e.Name) continue;
                    // With exceptCurrent, a stored element is skipped when it matches the name of
                    // the working issue's stored element.
                    if (exceptCurrent && !IsNewElement && elementName == this[Issue.ElementIndex].Name) continue;
                    isElementExist = true;
                    break;
                }
            }
            else isElementExist = false;
            return isElementExist;
        }

        /// <summary>
        /// Elements join and leave the project as issues do.
        /// </summary>
        private void _Elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Elements use the same attach and detach logic.
            _Issues_CollectionChanged(sender, e);
        }

        private void _Issues_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            int i;
            UnitBase issue;
            switch (e.Action)
            {
                // Move is left to the default case and changes no attachment. A Reset raised by
                // Clear carries no item lists, so nothing changes here for it.
                case NotifyCollectionChangedAction.Reset:
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems != null)
                    {
                        // Old items are detached before new ones are attached, so after a Replace
                        // the new item ends up attached.
                        for (i = e.OldItems.Count - 1; i >= 0; i--)
                        {
                            issue = e.OldItems[i] as UnitBase;
                            if (issue != null)
                            {
                                issue.Project = null;
                            }
                        }
                    }
                    if (e.NewItems != null)
                    {
                        for (i = e.NewItems.Count - 1; i >= 0; i--)
                        {
                            issue = e.NewItems[i] as UnitBase;
                            if (issue != null)
                            {
                                issue.Project = this;
                            }
                        }
                    }
                    break;
                default: break;
            }

        }

        /// <summary>
        /// Runs once for each closed generic type and fills both property names from the lookup
        /// table.
        /// </summary>
        static ProjectBase()
        {
            IndexPropertyName = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8700);
            ElementIndexPropertyName = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(8672);
        }
    }
}
