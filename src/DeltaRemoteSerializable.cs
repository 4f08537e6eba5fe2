namespace BVModels
{
	/// <summary>
	/// The remote-save wrapper that a definition makes for itself. The analytics service behind it
	/// is not part of this library, so it keeps its owner and no more.
	/// </summary>
	public class DeltaRemoteSerializable<T>
	{
		public object owner;
		
		public DeltaRemoteSerializable(object inOwner)
		{
			owner = inOwner;
		}
	}
}
