public static class CMSheditLevelData
{
	public static CMSheditLevelDef[] AllLevels = new CMSheditLevelDef[0];
}
