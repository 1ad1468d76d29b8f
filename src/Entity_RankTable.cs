/*
 * A ScriptableObject asset that stores rank rows in named sheets. Each Param row pairs a RANK
 * number with four experience values, a RankTitle and a RankIcon string.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Entity_RankTable : ScriptableObject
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
		public int		RANK;
		public double	Exp;
		public double	ExpStart;
		public double	ExpEnd;
		public double	TotalExp;
		public string	RankTitle;
		public string	RankIcon;
	}
}
