namespace BIMCommonUtils.Util
{
    /// <summary>
    /// Marks a model object whose state is saved with the project.
    /// </summary>
    public interface IStateSerializable
    {
    }
}
