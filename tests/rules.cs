using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static play;

// The rules that the jobs rest on.
public class rules
{
	// A turn counts as a crash above 50° at a speed² above 300; only a turn above 105° squashes.
	[Theory]
	[InlineData(17, 180, 25, false)]
	[InlineData(18, 180, 21, true)]
	[InlineData(20, 45, 25, false)]
	[InlineData(20, 90, 23, false)]
	[InlineData(20, 110, 22, true)]
	public void a_crash_needs_a_sharp_turn_at_speed(float speed, double degrees, int left, bool squashed)
	{
		double turn = degrees * Math.PI / 180;
		start(FormattableString.Invariant($"{playgame};vel {speed} 0;wait 0.1;vel {speed * Math.Cos(turn)} {speed * Math.Sin(turn)};wait 0.04"));
		Assert.Equal(left, marks);
		Assert.Equal(squashed, GameObject.Find("/sprite").transform.localScale.x < 1);
	}

	[Fact]
	public void nuts_fill_health_up_to_fifty_marks()
	{
		start(playgame + ";" + string.Join(";", Enumerable.Repeat("hit level/bonus", 26)) + ";wait 0.02");
		Assert.Equal(50, marks);
	}

	// A click writes the rest of the results at once, then the beaten bests at once, and an unbeaten best
	// stays as it was.
	[Fact]
	public void a_click_skips_the_count_up()
	{
		engine game = start(playgame + ";hit level/bonus;wait 0.02;hit level/bonus;" + crash + ";" + die + ";click UI Root/g_over", bests: "5*0*0*0*0*0*0*0*0*");
		Assert.Equal("416.0", text("UI Root/g_over_grid/Grid/damage_sum/damage_sum_var"));
		game.run("click UI Root/g_over");
		Assert.Equal("416.0", text("UI Root/g_over_grid/Grid/damage_sum/damage_sum_best"));
		Assert.Equal(Color.yellow, get<UILabel>("UI Root/g_over_grid/Grid/damage_sum/damage_sum_best").color);
		game.run("wait 1");
		Assert.Equal("5", text("UI Root/g_over_grid/Grid/nuts/nuts_best"));
		Assert.NotEqual(Color.yellow, get<UILabel>("UI Root/g_over_grid/Grid/nuts/nuts_best").color);
		Assert.StartsWith("5*0*", PlayerPrefs.GetString("myA"));
	}
}
