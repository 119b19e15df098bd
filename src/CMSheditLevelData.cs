/*
 * Holds one fixed table of five level definitions. Each definition has a name, ground drawn as
 * line segments and spots marked with flags. A spot's flags are combined with |, so one spot can
 * serve more than one role. Every coordinate lies at z = 0.
 */
using UnityEngine;

/// <summary>
/// The levels drawn in the shape editor: line segments of ground, and the spots where the start,
/// the payload and the goal may go.
/// </summary>
public static class CMSheditLevelData
{
	/// <summary>
	/// Each level lists exactly three spots. In Canyon both side spots can be a start or a goal,
	/// and a vertical segment rises from the middle of the floor. Ledges has two spots that can be
	/// a payload or a goal, and Pillars has two that can be a start or a payload. Bowl and Shelf
	/// give each role its own spot. Shelf's two segments sit at heights -4 and 4 and are not
	/// joined. Some segments carry a third string, "forest", and the others leave it out.
	/// </summary>
	public static CMSheditLevelDef[] AllLevels = new CMSheditLevelDef[]
	{
		new CMSheditLevelDef( "Shedit Canyon",
			new CMLineSegment[]
			{
				new CMLineSegment( new Vector3( -20, 0, 0 ), new Vector3( -8, -4, 0 ), "forest" ),
				new CMLineSegment( new Vector3( -8, -4, 0 ), new Vector3( 8, -4, 0 ) ),
				new CMLineSegment( new Vector3( 8, -4, 0 ), new Vector3( 20, 0, 0 ), "forest" ),
				new CMLineSegment( new Vector3( 0, -4, 0 ), new Vector3( 0, 4, 0 ) ),
			},
			new CMSpot[]
			{
				new CMSpot( new Vector3( -15, 6, 0 ), CMSpotFlag.START | CMSpotFlag.GOAL ),
				new CMSpot( new Vector3( 15, 6, 0 ), CMSpotFlag.START | CMSpotFlag.GOAL ),
				new CMSpot( new Vector3( 0, 8, 0 ), CMSpotFlag.PAYLOAD ),
			} ),
		new CMSheditLevelDef( "Shedit Ledges",
			new CMLineSegment[]
			{
				new CMLineSegment( new Vector3( -18, -6, 0 ), new Vector3( 18, -6, 0 ), "forest" ),
				new CMLineSegment( new Vector3( -12, 2, 0 ), new Vector3( -4, 2, 0 ) ),
				new CMLineSegment( new Vector3( 4, 2, 0 ), new Vector3( 12, 2, 0 ) ),
			},
			new CMSpot[]
			{
				new CMSpot( new Vector3( -8, 5, 0 ), CMSpotFlag.START ),
				new CMSpot( new Vector3( 8, 5, 0 ), CMSpotFlag.PAYLOAD | CMSpotFlag.GOAL ),
				new CMSpot( new Vector3( 0, -3, 0 ), CMSpotFlag.PAYLOAD | CMSpotFlag.GOAL ),
			} ),
		new CMSheditLevelDef( "Shedit Bowl",
			new CMLineSegment[]
			{
				new CMLineSegment( new Vector3( -16, 8, 0 ), new Vector3( -10, -6, 0 ) ),
				new CMLineSegment( new Vector3( -10, -6, 0 ), new Vector3( 10, -6, 0 ), "forest" ),
				new CMLineSegment( new Vector3( 10, -6, 0 ), new Vector3( 16, 8, 0 ) ),
			},
			new CMSpot[]
			{
				new CMSpot( new Vector3( -6, 2, 0 ), CMSpotFlag.START ),
				new CMSpot( new Vector3( 0, -2, 0 ), CMSpotFlag.PAYLOAD ),
				new CMSpot( new Vector3( 6, 2, 0 ), CMSpotFlag.GOAL ),
			} ),
		new CMSheditLevelDef( "Shedit Pillars",
			new CMLineSegment[]
			{
				new CMLineSegment( new Vector3( -20, -5, 0 ), new Vector3( 20, -5, 0 ), "forest" ),
				new CMLineSegment( new Vector3( -7, -5, 0 ), new Vector3( -7, 3, 0 ) ),
				new CMLineSegment( new Vector3( 7, -5, 0 ), new Vector3( 7, 3, 0 ) ),
			},
			new CMSpot[]
			{
				new CMSpot( new Vector3( -14, 0, 0 ), CMSpotFlag.START | CMSpotFlag.PAYLOAD ),
				new CMSpot( new Vector3( 0, 0, 0 ), CMSpotFlag.START | CMSpotFlag.PAYLOAD ),
				new CMSpot( new Vector3( 14, 0, 0 ), CMSpotFlag.GOAL ),
			} ),
		new CMSheditLevelDef( "Shedit Shelf",
			new CMLineSegment[]
			{
				new CMLineSegment( new Vector3( -18, -4, 0 ), new Vector3( 0, -4, 0 ), "forest" ),
				new CMLineSegment( new Vector3( 0, 4, 0 ), new Vector3( 18, 4, 0 ) ),
			},
			new CMSpot[]
			{
				new CMSpot( new Vector3( -12, 2, 0 ), CMSpotFlag.START ),
				new CMSpot( new Vector3( 12, 8, 0 ), CMSpotFlag.PAYLOAD ),
				new CMSpot( new Vector3( -4, 0, 0 ), CMSpotFlag.GOAL ),
			} ),
	};
}
