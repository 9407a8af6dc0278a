using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void SirenLightsAlternateRedAndBlueEveryPointFourSeconds()
	{
		using (Play p = new Play("load 2", "wait 0.2"))
		{
			LensFlare sun = Play.Get<LensFlare>("siren light 1"), red1 = Play.Get<LensFlare>("siren light 2");
			Assert.Equal(Color.blue.ToString(), sun.color.ToString());
			Assert.Equal(Color.red.ToString(), red1.color.ToString());
			Assert.Equal("blue", Play.Get<Renderer>("siren light 1").sharedMaterial.name);
			p.Do("wait 0.4");
			Assert.Equal(Color.red.ToString(), sun.color.ToString());
			Assert.Equal(Color.blue.ToString(), red1.color.ToString());
			Assert.Equal("red", Play.Get<Renderer>("siren light 1").sharedMaterial.name);
			p.Do("wait 0.4");
			Assert.Equal(Color.blue.ToString(), sun.color.ToString());
		}
	}
}
