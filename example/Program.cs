/*
 * Reads commands from standard input until it ends and applies each one to the simulated game:
 * building a scene, writing a pref, setting a field by reflection, setting an input axis, sending
 * a message, advancing frames or printing an object tree. When a command throws, one error line is
 * printed and reading carries on with the next line.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// A blank line splits into no words and is skipped.
				if (words.Length > 0)
					Run(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "menu":
				Scenes.Menu();
				break;
			case "level":
				Scenes.Level(int.Parse(words[1]));
				break;
			case "pref":
				PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
				break;
			case "set":
				// For example, "set Constants.Selected_Level 3" writes a static field. An instance
				// field is written on the first active object of that type, and the value is
				// parsed with the invariant culture.
				string[] name = words[1].Split('.');
				Type type = typeof(Constants).Assembly.GetType(name[0], true);
				FieldInfo field = type.GetField(name[1]);
				field.SetValue(field.IsStatic ? null : UnityEngine.Object.FindObjectOfType(type), Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "axis":
				CnControls.CnInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "tap":
				// A fourth word is passed to the method as an int argument; without it the method
				// is called with no arguments.
				Find(words[1]).SendMessage(words[2], words.Length > 3 ? (object)int.Parse(words[3]) : null);
				break;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(Find(words[1]).transform, "");
				break;
			default:
				Console.WriteLine("commands: menu, level N, pref KEY N, set Type.field VALUE, axis NAME VALUE, tap OBJECT METHOD [N], wait SECONDS, show OBJECT");
				break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no active object named " + name);
		return found;
	}

	/// <summary>
	/// Prints the object, then each of its components with the public primitive, enum and string
	/// fields that its own class declares, then each child indented two more spaces. The Transform
	/// is left out because the object's line already shows its position and rotation.
	/// </summary>
	static void Show(Transform transform, string indent)
	{
		GameObject go = transform.gameObject;
		Console.WriteLine(indent + go.name + (go.activeSelf ? "" : " (inactive)") + " at " + transform.position + " facing " + transform.eulerAngles);
		foreach (Component component in go.GetComponents<Component>())
		{
			string text = component.ToString();
			foreach (FieldInfo field in component is MonoBehaviour ? component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : new FieldInfo[0])
			{
				if (field.FieldType.IsPrimitive || field.FieldType.IsEnum || field.FieldType == typeof(string))
					text += " " + field.Name + "=" + Convert.ToString(field.GetValue(component), CultureInfo.InvariantCulture);
			}
			if (!(component is Transform))
				Console.WriteLine(indent + "  - " + text);
		}
		foreach (Transform child in transform)
			Show(child, indent + "  ");
	}
}
