/*
 * Four independent checks. The sky object's thirty children drift left at three distinct speeds,
 * and some jump back right. An instance of lunageme prefab 48 stops playing between 0.9 and 1.1
 * seconds and disables its CFX_Demo_Translate. FastAction keeps distinct delegates in the order
 * they were added. Highscore.Md5Sum returns uppercase hex. The scene checks begin with start.fresh
 * or start.playing, which reset every static field and PlayerPrefs, so no state carries over
 * between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>
/// The star sky, the auto-stop effect, FastAction and Md5Sum.
/// </summary>
public class jobs_parts_test
{
	[Fact]
	public void star_sky_drifts_left_at_three_speeds_and_wraps_to_the_right()
	{
		host h = start.fresh();
		Transform sky = start.find("sky").transform;
		List<Transform> stars = sky.Cast<Transform>().ToList();
		Assert.Equal(30, stars.Count);
		float[] x0 = stars.Select(s => s.position.x).ToArray();
		h.type("wait 0.5");
		// Each star's leftward shift over 0.5 seconds is measured, and only positive shifts are
		// kept, so a star that wrapped during the wait drops out.
		float[] moved = stars.Select((s, i) => x0[i] - s.position.x).Where(d => d > 0).Distinct().ToArray();
		// Rounding to two decimals merges float noise between stars of the same speed, so exactly
		// three speeds must remain.
		Assert.Equal(3, moved.Select(d => Math.Round(d, 2)).Distinct().Count());
		bool wrapped = false;
		for (int i = 0; i < 40; i++)
		{
			float[] before = stars.Select(s => s.position.x).ToArray();
			h.type("wait 0.1");
			// Drift is leftward, so a star whose x grows within one 0.1 second step must have
			// wrapped; the 40 steps give four seconds for this to happen.
			wrapped |= stars.Where((s, k) => s.position.x > before[k]).Any();
		}
		Assert.True(wrapped);
	}

	[Fact]
	public void looped_effect_stops_after_its_duration_and_disables_its_translate_script()
	{
		host h = start.playing();
		GameObject fx = (GameObject)UnityEngine.Object.Instantiate(h.lg().gameobj[48]);
		h.type("wait 0.9");
		Assert.True(fx.GetComponent<ParticleSystem>().isPlaying);
		h.type("wait 0.2");
		Assert.False(fx.GetComponent<ParticleSystem>().isPlaying);
		Assert.False(fx.GetComponent<CFX_Demo_Translate>().enabled);
	}

	[Fact]
	public void fast_action_calls_distinct_delegates_in_order_and_forgets_removed_ones()
	{
		List<string> calls = new List<string>();
		FastAction none = new FastAction();
		Action a = () => calls.Add("a"), b = () => calls.Add("b");
		none.Add(a);
		none.Add(b);
		// A second Add of a is ignored, so the first Call logs a, b; after Remove(a) the next logs
		// only b.
		none.Add(a);
		none.Call();
		none.Remove(a);
		none.Call();
		FastAction<int, string, bool> three = new FastAction<int, string, bool>();
		three.Add((n, s, f) => calls.Add(s + n + f));
		three.Call(1, "x", true);
		// One that removes itself during a call does not stop the ones after it.
		Action once = null;
		once = () => { calls.Add("once"); none.Remove(once); };
		none.Add(once);
		none.Add(a);
		// The list now holds b, once, a, giving b, once, a; the next Call, without once, gives b,
		// a.
		none.Call();
		none.Call();
		Assert.Equal(new[] { "a", "b", "b", "x1True", "b", "once", "a", "b", "a" }, calls);
	}

	[Fact]
	public void md5_sum_is_32_uppercase_hex_digits()
	{
		host h = start.fresh();
		Highscore hs = h.world.main.GetComponent<Highscore>();
		Assert.Equal("900150983CD24FB0D6963F7D28E17F72", hs.Md5Sum("abc"));
		// The two sums must match, so é is hashed exactly as ? is.
		Assert.Equal(hs.Md5Sum("?"), hs.Md5Sum("é"));
	}
}
