/// <summary>
/// Layer numbers the game uses.
/// </summary>
public static class MyLayers
{
	/// <summary>
	/// The user layer of the scenery that takes the shadow blob.
	/// </summary>
	public static int Shadowable = 9;
}
