/*
 * Loads the Demo scene, where Z and X step backward and forward through three effects shown in the
 * EffectName label, wrapping at both ends. C replaces the current effect with a fresh clone, and
 * each effect's light dims over time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class DemoTests : Play {
	public DemoTests() : base("Demo") { }

	static string Shown => GameObject.Find("EffectName").GetComponent<Text>().text;

	[Fact]
	public void Demo_XAndZStepThroughTheEffectsWrappingBothWays_CRespawns() {
		Assert.Equal("(1/3) Fire", Shown);
		Run("Z");
		Assert.Equal("(3/3) Smoke", Shown);
		Run("X");
		Assert.Equal("(1/3) Fire", Shown);
		Run("X");
		Assert.Equal("(2/3) Lightning", Shown);
		Light before = Object.FindObjectOfType<Light>();
		Run("C");
		Assert.Equal("(2/3) Lightning", Shown);
		// The overloaded == makes the destroyed light compare equal to null.
		Assert.True(before == null);
		Assert.Equal("Lightning(Clone)", Object.FindObjectsOfType<Light>().Single().name);
	}

	[Fact]
	public void Demo_EachEffectsLightFadesAfterItsDelay() {
		Light light = Object.FindObjectOfType<Light>();
		Run("- 29");
		Assert.Equal(2, light.intensity);
		Run("- 60");
		Assert.Equal(1, light.intensity, 1);
		Run("- 120");
		Assert.Equal(0, light.intensity);
	}
}
