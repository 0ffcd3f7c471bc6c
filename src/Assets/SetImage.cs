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
		UnityEngine.Object @object = Resources.Load("TestOver" + setValue);
		renderer.material.mainTexture = (Texture)@object;
	}

	public void Main()
	{
	}
}
