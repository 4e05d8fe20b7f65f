/*
 * Units attach to one owning project through the Project property. Each assignment lets subclasses
 * react by calling a detach hook with the old project and then an attach hook with the new one.
 * UnitData adds a typed view of that same project. The generic constraints tie the project,
 * general, element and issue types into one family.
 */
using System;

namespace BraveRex.Data
{
    [Serializable]
    public abstract class UnitBase : BaseData
    {
        CommonData _Project;

        [System.Xml.Serialization.XmlIgnore]
        public CommonData Project
        {
            get
            {
                return _Project;
            }
            set
            {
                // cleanup old
                OnProjectDetached(_Project);

                _Project = value;

                // attach new
                OnProjectAttached(_Project);
            }
        }

        protected virtual void OnProjectDetached(CommonData value)
        { }
        protected virtual void OnProjectAttached(CommonData value)
        { }
    }

    public abstract class UnitData<TProject, TGeneral, TElement, TIssue>
        : UnitBase
        where TProject : ProjectBase<TProject, TGeneral, TElement, TIssue>, new()
        where TGeneral : GeneralBase<TProject, TGeneral, TElement, TIssue>, new()
        where TElement : ElementBase<TProject, TGeneral, TElement, TIssue>, new()
        where TIssue : IssueBase<TProject, TGeneral, TElement, TIssue>, new()
    {
        [System.Xml.Serialization.XmlIgnore]
        public TProject MainProject
        {
            get
            {
                // Yields null when the project is unset or is not a TProject.
                return Project as TProject;
            }
            set
            {
                // Assigns through Project, so the detach and attach hooks run.
                Project = value;
            }
        }



        protected UnitData()
        {

        }
    }

    /// <summary>
    /// General data are the data common to all members of general data collection.
    /// This may be build sections and load cases.
    /// </summary>
    [Serializable]
    public abstract class GeneralBase<TProject, TGeneral, TElement, TIssue>
        : UnitData<TProject, TGeneral, TElement, TIssue>
        where TProject : ProjectBase<TProject, TGeneral, TElement, TIssue>, new()
        where TGeneral : GeneralBase<TProject, TGeneral, TElement, TIssue>, new()
        where TElement : ElementBase<TProject, TGeneral, TElement, TIssue>, new()
        where TIssue : IssueBase<TProject, TGeneral, TElement, TIssue>, new()
    {
        protected GeneralBase()
        {

        }
    }
}
