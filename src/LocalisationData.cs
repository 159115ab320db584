/*
 * Holds two enums: the supported Languages and a Localised No/Yes flag.
 */
using System;

[Serializable]
public class LocalisationData
{
	public enum Languages
	{
		English,
		Welsh
	}

	public enum Localised
	{
		No,
		Yes
	}
}
