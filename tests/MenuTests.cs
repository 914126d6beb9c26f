using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void TutorialFlagsReadBackWhatWasSetAndDefaultToFalse()
	{
		foreach (MethodInfo get in typeof(Sniper3DTutorialPreferenceManager).GetMethods(BindingFlags.Public | BindingFlags.Static))
		{
			if (!get.Name.StartsWith("Get"))
				continue;
			MethodInfo set = typeof(Sniper3DTutorialPreferenceManager).GetMethod("S" + get.Name.Substring(1));
			Assert.False((bool)get.Invoke(null, null), get.Name);
			set.Invoke(null, new object[] { true });
			Assert.True((bool)get.Invoke(null, null), get.Name);
			set.Invoke(null, new object[] { false });
			Assert.False((bool)get.Invoke(null, null), get.Name);
		}
	}
}
