namespace CommonControls.ODBMS
{
	public abstract partial class XmlDBState
	{
		/// <summary>
		/// Path of the store's file, opened when the derived store is created.
		/// </summary>
		protected abstract string DatabaseFile { get; }
	}
}
