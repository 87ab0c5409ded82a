/*
 * Serializable holders: a model object with its scale and type, wrapped by a map entry.
 */
using System;
using UnityEngine;

[Serializable]
public class Model3DClass 
{
	public float 		scale;
	public MODEL_TYPE 	type;
	public GameObject 	model;
}

[Serializable]
public class MapClass
{
	public Model3DClass 	modelObj;
}
