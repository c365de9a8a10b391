/*
 * Serializable data records: MyEntity holds an entity's class name, origin, linked GameObject,
 * assorted settings and a free list of Parametr name-value pairs, the same pair type BaseEntity
 * keeps.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class MyEntity 
{
	public string className;
	public Vector3 origin;
	public GameObject go;

	public string targetname;
	public string target;
	public Color _light;
	public string message;
	public string model;
	public string map;
	public string landmark;
	public int angle;
	public float pitch;
	public int renderamt;
	public int rendermode;
	public int lip;
	public int _cone;
	public int _cone2;

	public List<Parametr> Parametrs = new List<Parametr>();
}

[Serializable]
public class Parametr 
{
	public string Name;
	public string Value;
}
