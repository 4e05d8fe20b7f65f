/*
 * Base for project elements that keeps an element's name unique within the main project and
 * remembers a chosen name for each ElementType. Renaming through Name and choosing a name through
 * SetDefaultName both ask MainProject.SearchElement whether a name is taken. Each accepted name is
 * stored in mUserNames under the current ElementType. SetDefaultName reuses that stored name
 * before falling back to DefaultName, then adds a counter until the search finds no match.
 */
using System;
using System.Collections.Generic;

namespace BraveRex.Data
{
    public abstract class ElementBase<TProject, TGeneral, TElement, TIssue> : UnitData<TProject, TGeneral,
                                                                               TElement, TIssue>
                         where TProject : ProjectBase<TProject, TGeneral, TElement, TIssue>, new()
                         where TGeneral : GeneralBase<TProject, TGeneral, TElement, TIssue>, new()
                         where TElement : ElementBase<TProject, TGeneral, TElement, TIssue>, new()
                         where TIssue : IssueBase<TProject, TGeneral, TElement, TIssue>, new()
    {
        private string mName;
        private static readonly string mNameFormat;
        /// <summary>
        /// Keyed by ElementType, so each element type keeps at most one remembered name.
        /// </summary>
        private readonly SortedList<Enum, string> mUserNames = new SortedList<Enum, string>();

        public abstract System.Windows.Style IconSmall { get; }
        public abstract System.Windows.Style IconBig { get; }

        [System.Xml.Serialization.XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public string Name
        {
            get => mName;
            set
            {
                // Empty or unchanged input still raises the change notification, so anything bound
                // to Name reads the current value again.
                if (string.IsNullOrEmpty(value) || mName == value)
                {
                    OnPropertyChanged(nameof(Name));
                    return;
                }

                var mainProj = MainProject;
                // The new name is accepted unless this is the main project's Element and
                // SearchElement finds that name; a rejected name still raises the notification.
                if (mainProj == null || !object.ReferenceEquals(this, mainProj.Element) ||
                    !mainProj.SearchElement(value, true))
                {
                    mName = value;
                    MyDefaultName = value;
                }
                OnPropertyChanged(nameof(Name));
            }
        }

        public abstract string DefaultName { get; }
        public abstract Enum ElementType { get; }

        public void SetDefaultName()
        {
            var defName = MyDefaultName;
            if (string.IsNullOrEmpty(defName))
            {
                defName = DefaultName;
            }

            if (!string.IsNullOrEmpty(defName))
            {
                mName = MyName(defName);
                OnPropertyChanged(nameof(Name));
            }
        }

        private string MyName(string defName)
        {
            var mainProj = MainProject;
            string realName = defName;

            if (!string.IsNullOrEmpty(defName) && mainProj != null)
            {
                // SearchElement receives true for its second argument unless the project has
                // IsNewElement set.
                bool refreshAll = !mainProj.IsNewElement;
                int i = 1;
                // Tries defName first, then candidates formatted from defName with the counter 1,
                // 2, 3 and so on, and stops at the first one SearchElement does not find.
                while (mainProj.SearchElement(realName, refreshAll))
                {
                    realName = string.Format(mNameFormat, defName, i);
                    i++;
                }
            }

            return realName;
        }

        public void ClearUserNames(string defaultName)
        {
            // Forgets the remembered names for every ElementType, not just this one; a non-empty
            // defaultName is then stored for the current type.
            mUserNames.Clear();
            if (string.IsNullOrEmpty(defaultName))
            {
                return;
            }

            MyDefaultName = defaultName;
        }

        private string MyDefaultName
        {
            get
            {
                bool succ = mUserNames.TryGetValue(ElementType, out string result);
                if (succ)
                {
                    return result;
                }

                // Returns an empty string rather than null, so callers can test the result with
                // string.IsNullOrEmpty.
                return string.Empty;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    mUserNames[ElementType] = value;
                }
            }
        }

        static ElementBase()
        {
            mNameFormat = nameof(mNameFormat);
        }
    }
}
