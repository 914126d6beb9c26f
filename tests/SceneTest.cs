using System;
using CnControls;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
	public SceneTest()
	{
		ResetSavedState();
	}

	protected static void ResetSavedState()
	{
		foreach (Type type in new Type[] { typeof(Constants), typeof(EnergyManager), typeof(PlayerPrefs), typeof(CnInputManager) })
			type.TypeInitializer.Invoke(null, null);
		Store.AnswerPaidForTest(false);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}
}
