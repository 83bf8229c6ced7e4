namespace BeardedManStudios.Network
{
	/// <summary>
	/// The enumerator to declare caller types
	/// </summary>
	public enum NetworkCallers
	{
		/// <summary>
		///  Everyone can receive this call
		/// </summary>
		Everyone,

		/// <summary>
		/// Only the owner of the object can
		/// receive this call
		/// </summary>
		Owner,
		
		/// <summary>
		/// Anyone except the owner of the
		/// object can receive this call
		/// </summary>
		Others
	}
}
