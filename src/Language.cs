/*
 * Declares a Language.Type enum with English as 0 and Welsh as 1.
 */
using System;

public class Language
{
	public enum Type
	{
		English,
		Welsh
	}
}
