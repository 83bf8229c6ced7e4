namespace BeardedManStudios.Network
{
	/// <summary>
	/// This will declare that the class will have to be setup to 
	/// serialized and deserialized.
	/// </summary>
	public interface INetworkingSerialized
	{
		/// <summary>
		/// This will return the class in serialized form
		/// </summary>
		/// <returns>Serialized class</returns>
		BMSByte Serialized();

		/// <summary>
		/// This will deserialize the class from a NetworkingStream
		/// </summary>
		/// <param name="stream">Stream to be deserialized into the class</param>
		void Deserialize(NetworkingStream stream);
	}
}
