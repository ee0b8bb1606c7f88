namespace DlDesigner.Lib
{
	/// <summary>
	/// Represents the method that handles the changing event of a Property.
	/// </summary>
	/// <typeparam name="T">Property type.</typeparam>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A PropertyEventArgs that contains the event data.</param>
	public delegate void PropertyEventHandler<T>(object sender, PropertyEventArgs<T> e);
}
