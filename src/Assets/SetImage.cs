using System;
using Boo.Lang.Runtime;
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
		UnityEngine.Object @object = Resources.Load(RuntimeServices.op_Addition("TestOver", setValue));
		renderer.material.mainTexture = (Texture)@object;
	}

	public void Main()
	{
	}
}
