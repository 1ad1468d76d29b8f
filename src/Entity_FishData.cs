/*
 * A ScriptableObject asset that stores fish records as named sheets. Each sheet holds a list of
 * Param rows with size and weight ranges, a Prefecture, five Info texts and a ShadowType.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Entity_FishData : ScriptableObject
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
		public string		FishID;
		public float		MInSize;
		public float		MaxSize;
		public float		MinWeight;
		public float		MaxWeight;
		public string		Prefecture;
		public string		Info1;
		public string		Info2;
		public string		Info3;
		public string		Info4;
		public string		Info5;
		public string		ShadowType;
	}
}
