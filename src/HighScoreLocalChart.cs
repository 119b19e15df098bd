using UnityEngine;

/// <summary>
/// The best scores for one engine count, highest first, kept in PlayerPrefs under KeyPrefix.
/// </summary>
public class HighScoreLocalChart
{
	public const int ScoreCount = 16;

	public string KeyPrefix;
	public int EngineCount;

	public HighScoreLocalChart( string keyPrefix, int engineCount )
	{
		KeyPrefix = keyPrefix;
		EngineCount = engineCount;
	}

	/// <summary>
	/// 0 where the chart has no score.
	/// </summary>
	public int GetScore( int index )
	{
		return PlayerPrefs.GetInt( KeyPrefix + index, 0 );
	}

	public void ClearAll()
	{
		for( int i = 0; i < ScoreCount; i++ )
		{
			PlayerPrefs.SetInt( KeyPrefix + i, 0 );
		}
	}

	/// <summary>
	/// Inserts the score in rank order; the lowest falls off the end. Returns its index, or -1 when
	/// it did not make the chart.
	/// </summary>
	public int AddScore( int score )
	{
		int at = 0;
		while( at < ScoreCount && GetScore( at ) >= score )
		{
			at++;
		}
		if( at == ScoreCount )
		{
			return -1;
		}
		for( int i = ScoreCount - 1; i > at; i-- )
		{
			PlayerPrefs.SetInt( KeyPrefix + i, GetScore( i - 1 ) );
		}
		PlayerPrefs.SetInt( KeyPrefix + at, score );
		return at;
	}
}
