/*
 * Base for the scene tests. It snapshots static state once, restores it before each test, and
 * provides helpers for finding objects, setting stick axes and letting time pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using CnControls;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
	static Dictionary<FieldInfo, object> savedState = new Dictionary<FieldInfo, object>();

	/// <summary>
	/// Runs once, before any test, and records each non-constant static field of the listed types.
	/// </summary>
	static SceneTest()
	{
		foreach (Type type in new Type[] { typeof(Constants), typeof(EnergyManager), typeof(tutorialScripts), typeof(PlayerPrefs), typeof(CnInputManager) })
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
			{
				if (!field.IsLiteral)
					savedState[field] = field.GetValue(null);
			}
		}
	}

	public SceneTest()
	{
		ResetSavedState();
	}

	protected static void ResetSavedState()
	{
		foreach (KeyValuePair<FieldInfo, object> field in savedState)
		{
			// Each field gets its saved object back. A saved dictionary is also emptied, so every
			// CnInputManager axis reads 0.
			field.Key.SetValue(null, field.Value);
			if (field.Value is IDictionary)
				((IDictionary)field.Value).Clear();
		}
		Store.AnswerPaidForTest(false);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static Controller3DExample Player()
	{
		return Find<Controller3DExample>("Player");
	}

	protected static void Axes(float horizontal, float vertical, float firingX, float firingY)
	{
		CnInputManager.SetAxis("Horizontal", horizontal);
		CnInputManager.SetAxis("Vertical", vertical);
		CnInputManager.SetAxis("FiringX", firingX);
		CnInputManager.SetAxis("FiringY", firingY);
	}

	protected static void Wait(float seconds)
	{
		Engine.Run(seconds);
	}
}
