/*
 * Holds one static int that enter writes and callback reads, so every caller shares the same
 * value.
 */
using System;
using UnityEngine;

[Serializable]
public class Global : MonoBehaviour
{
	[NonSerialized]
	public static int dstnce;

	public Global()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
	}

	public static void enter(int a)
	{
		dstnce = a;
	}

	public static int callback()
	{
		return dstnce;
	}
}
