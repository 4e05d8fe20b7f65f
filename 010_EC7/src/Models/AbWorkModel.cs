namespace EC7.Models
{
    /// <summary>A work model whose foundation is chosen by its superior selection (pad, strip, pile cap).</summary>
    public class AbWorkModel : WorkModel
    {
        public AbWorkModel(ElementModel elementModel, IssueModel issueModel, GeneralModel generalModel)
            : base(elementModel, issueModel, generalModel)
        {
        }

        public EC7.ViewModels.SuperiorSelection SelectedFoundationType { get { return FoundationModel.SuperiorSelection; } }
    }
}
