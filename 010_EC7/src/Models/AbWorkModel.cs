namespace EC7.Models
{
    /// <summary>The work model as the calculations see it: its foundation and the type chosen for it (pad, strip, pile cap).</summary>
    public abstract class AbWorkModel : ModelBase
    {
        public abstract GeometryModel FoundationModel { get; set; }

        public EC7.ViewModels.SuperiorSelection SelectedFoundationType { get { return FoundationModel.SuperiorSelection; } }
    }
}
