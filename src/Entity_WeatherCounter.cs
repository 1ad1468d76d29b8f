/*
 * A ScriptableObject asset holding named sheets of rows that pair a Weather string with three
 * integers: Duration, StartDuration and EndDuration.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Entity_WeatherCounter : ScriptableObject
{
	public List<Sheet> sheets = new List<Sheet> ();

	[Serializable]
	public class Sheet
	{
		public string name = string.Empty;
		public List<Param> list = new List<Param> ();
	}

	[Serializable]
	public class Param
	{
		public string Weather;
		public int Duration;
		public int StartDuration;
		public int EndDuration;
	}
}
