using System;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using BraveRex.Serialize;
using BraveRex.Reporting;
using BraveRex.Common;
using Media = System.Windows.Media;

namespace BraveRex.Data
{
    #region Concrete data classes

    /// <summary>
    /// Represents an Issue on a single project
    /// </summary>
    public abstract class IssueBase<TProject, TGeneral, TElement, TIssue> : UnitData<TProject, TGeneral, TElement, TIssue>
        where TProject : ProjectBase<TProject, TGeneral, TElement, TIssue>, new()
        where TGeneral : GeneralBase<TProject, TGeneral, TElement, TIssue>, new()
        where TElement : ElementBase<TProject, TGeneral, TElement, TIssue>, new()
        where TIssue : IssueBase<TProject, TGeneral, TElement, TIssue>, new()
    {
        /// <summary>
        /// Format used to compose the full name from the Element name and the Issue name
        /// </summary>
        public static readonly string FullNameFormat = "<full-name-format>";

        private static readonly string CalculatedActionCalculate = "<calculated-action-calculate>";
        private static readonly string CalculatedActionSet = "<calculated-action-set>";

        /// <summary>
        /// Returns an instance of StringReplacer that can replace all the special characters that an Issue can replace in reports
        /// </summary>
        /// <returns>An instance of StringReplacer of type</returns>
        public abstract StringReplacer CreateReplacer();

        #region Non Serialized Items

        public string FullName
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get { return CreateFullName( ElementName, _name ); }
        }

        /// <summary>
        /// Gets a full name composed of both Element and Issue name
        /// </summary>
        /// <returns>The full name of the current Issue within a project</returns>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public string CreateFullName( string elementName, string issueName )
        {
            // Examples: ("", "A") gives "A"; ("E", "") gives ""; ("E", "A") gives FullNameFormat
            // applied to E and A.
            string fullName;

            // If Issue name empty, full name is empty
            if( string.IsNullOrEmpty( issueName ) )
                fullName = string.Empty;

                // If Element name empty, full name is Issue name
            else if( string.IsNullOrEmpty( elementName ) )
                fullName = issueName;

                // Else full name is the concatenation of both
            else
                fullName = string.Format( FullNameFormat, elementName, issueName );

            return fullName;
        }

        #region HASH

        private string _calculatedHash;
        /// <summary>
        /// Readonly hash representing the full calculated status of this Issue
        /// </summary>
        [XmlElement( Namespace = "IgnoreElementOnHashCalculation" )]
        public string CalculatedHash
        {
            get { return _calculatedHash; }
            set { _calculatedHash = value; }
        }

        /// <summary>
        /// Returns <code>true</code> if this Issue is marked as IsCalculated.
        /// </summary>
        public bool IsIssueCalculated
        {
            get
            {
                var issue = this as TIssue;
                TElement element = Element;
                TProject project = MainProject;

                // On an updatable project, the project's current Issue and Element stand in for
                // this one, so the check compares the state being edited with the stored hash.
                if( issue != null && project != null && project.IsUpdatable )
                {
                    int issueIndex = project.Issues.IndexOf( issue );
                    if( issueIndex >= 0 && issueIndex == project.IssueIndex )
                        issue = project.Issue;

                    // When this Issue is the project's current Issue or shares its element index,
                    // the hash is computed against the project's current Element instead of the
                    // one looked up by ElementIndex.
                    if( issue.ElementIndex == project.Issue.ElementIndex )
                        element = project.Element;
                }

                // The hash is built with the "calculate" action and compared with the one stored
                // under the "set" action, so a match depends on how MD5Calculator treats the two
                // actions.
                var calculated = GetIssueCalculated( issue, element, CalculatedActionCalculate );
                return calculated == CalculatedHash;
            }
        }

        #region CalculationCount Property

        /// <summary>
        /// This count is never serialized, so it restarts at zero on every load.
        /// </summary>
        private int _calculationCount;
        /// <summary>
        /// Gets the count of all calculations since loaded
        /// </summary>
        public int CalculationCount
        {
            get { return _calculationCount; }
        }

        #endregion CalculationCount Property

        /// <summary>
        /// Gets availability from data to build a report or True if this Issue is marked as calculated
        /// </summary>
        /// <returns>True if this Issue is marked as calculated</returns>
        [XmlIgnore]
        public bool IsCalculated
        {
            get
            {
                var calculated = GetIssueCalculated( this, Element, CalculatedActionCalculate );
                return calculated == CalculatedHash;
            }
            set
            {
                // Setting true stores a fresh hash of the Issue and its Element. Setting false
                // stores an empty string, so IsCalculated reads false until the next set. Any
                // later change to either object that alters the hash also makes IsCalculated read
                // false.
                _calculatedHash = value ? GetIssueCalculated( this, Element, CalculatedActionSet ) : string.Empty;
                // Only a true assignment counts as a calculation. Assigning true twice counts
                // twice even if the hash is unchanged.
                _calculationCount += value ? 1 : 0;

                // Both notifications are raised on every assignment, including false, so bindings
                // on Calculation and IsCalculated refresh together.
                OnPropertyChanged( "Calculation" );
                OnPropertyChanged( "IsCalculated" );
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected virtual string GetIssueCalculated( IssueBase<TProject, TGeneral, TElement, TIssue> issue, ElementBase<TProject, TGeneral, TElement, TIssue> element, string action )
        {
            // The Issue and its Element are hashed together, so a change in either one invalidates
            // the stored hash.
            var calculation = new object[]
            {
                issue,
                element
            };
            return MD5Calculator.CalculateMD5Hash( calculation, "<calculated-mark>", action );
        }

        #endregion HASH

        #region HasReportBlock

        /// <summary>
        /// Gets availability of report for this Issue
        /// </summary>
        /// <returns>True if this Issue can create a report</returns>
        [XmlIgnore]
        public bool HasReportBlock
        {
            get
            {
                bool result;

                TProject project = MainProject;
                // With no project or no ReportFactory, the Issue is reported as having no block
                // rather than throwing.
                if( project is null )
                {
                    result = false;
                }
                else
                {
                    ReportFactory reportFactory = project.ReportFactory;
                    if( reportFactory is null )
                        result = false;
                    else
                        result = reportFactory.Contains( FullName );
                }

                return result;
            }
        }

        #endregion HasReportBlock
        #endregion Non Serialized Items

        #region Serialized Items

        private int _index;
        /// <summary>
        /// The index in the MainProject.Issues where this Issue belongs. Set to -1 if not available yet
        /// </summary>
        [XmlElement( Namespace = "IgnoreElementOnHashCalculation" )]
        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                OnPropertyChanged( "Index" );
            }
        }

        /// <summary>
        /// Gets to the actual Issue from MainProject.Issues referenced by <code>Index</code>, or the one in MainProject.Issue if <code>Index</code> is set to -1
        /// </summary>
        public TIssue Issue
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                TProject project;

                project = MainProject;
                // An index past the end of Issues gives null. A negative index, such as the -1
                // placeholder, gives the project's current Issue.
                if( project is null || _index >= project.Issues.Count )
                    return null;
                else
                    return _index < 0 ? project.Issue : project.Issues[ _index ];
            }
        }

        private int _uniqueIndex;
        /// <summary>
        /// The index in the MainProject.Elements where this Element belongs. Set it to -1 if not available yet
        /// </summary>
        [XmlElement( Namespace = "IgnoreElementOnHashCalculation" )]
        public int ElementIndex
        {
            get { return _uniqueIndex; }
            set
            {
                _uniqueIndex = value;
                OnPropertyChanged( "ElementIndex" );
            }
        }

        /// <summary>
        /// Gets to the actual Element from MainProject.Elements referenced in <code>ElementIndex</code>, or from MainProject.Element if this Issue is MainProject.Issue
        /// </summary>
        public TElement Element
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                TProject project;

                project = MainProject;
                if( project is null )
                    return null;
                else
                    return this == project.Issue ? project.Element : project[ _uniqueIndex ];
            }
        }

        /// <summary>
        /// Gets the name for the current Element that this Issue belongs within a project
        /// </summary>
        /// <returns>The Element name or string.Empty if no Element is set</returns>
        public virtual string ElementName
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                string elementName;

                // Element is read twice here, and each read repeats the project lookup.
                if( Element is null )
                    elementName = string.Empty;
                else
                    elementName = Element.Name;

                return elementName;
            }
        }

        private string _name;
        /// <summary>
        /// The Name for this Issue in a given project, or NULL if no name is defined
        /// </summary>
        [XmlElement( Namespace = "IgnoreElementOnHashCalculation" )]
        public string Name
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return _name;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                // Null or empty values are ignored, so once set, a Name can never be cleared and
                // no change is raised for them.
                if( !string.IsNullOrEmpty( value ) )
                {
                    _name = value;
                    OnPropertyChanged( "Name" );
                }
            }
        }
        #endregion Serialized Items

        /// <summary>
        /// Returns the name representing this Issue
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public override string ToString()
        {
            // This can return null when no Name has ever been set.
            return _name;
        }
    }

    #endregion Concrete data classes
}
