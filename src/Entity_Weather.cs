/*
 * A ScriptableObject asset holding named sheets whose rows each carry one Temperature value as a
 * double.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Entity_Weather : ScriptableObject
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
		public double Temperature;
	}
}
