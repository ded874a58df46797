using UnityEngine;

/// <summary>
/// How the result screen shows a statistic: the words after its number and the texture behind it.
/// </summary>
public class StatisticsInfo
{
	public enum StatisticTexture
	{
		Good,
		Bad
	}

	public string description;
	public StatisticTexture textureEnum;

	public StatisticsInfo(string description, StatisticTexture textureEnum)
	{
		this.description = description;
		this.textureEnum = textureEnum;
	}
}
