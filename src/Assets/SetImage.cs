/*
 * Swaps this object's main texture for the Resources asset "TestOver" plus the number, so 3 loads
 * "TestOver3".
 */
using System;
using UnityEngine;

[Serializable]
public class SetImage : MonoBehaviour
{
	public SetImage()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public void SetGameOverImage(int setValue)
	{
		renderer.material.mainTexture = (Texture)Resources.Load("TestOver" + setValue);
	}

	public void Main()
	{
	}
}
