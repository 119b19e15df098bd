public static class MyLayers
{
	public static int Shadowable = 0;
}
