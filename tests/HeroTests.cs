/*
 * Checks that worldScr's on-screen controls drive the hero. Walking sets x velocity to plus or
 * minus speed and flips localScale.x, releasing stops it, and a jump needs a ground contact and
 * plays sJump.
 */
using UnityEngine;
using Xunit;

public class HeroTests
{
	[Fact]
	public void J12_worldScr_walks_faces_stops_and_jumps_only_when_grounded()
	{
		var ws = H.Level(1);
		var rb = ws.ps.getRb();
		ws.downLeft();
		Engine.Frame();
		Assert.Equal(-ws.ps.speed, rb.velocity.x);
		Assert.True(ws.ps.transform.localScale.x < 0);
		ws.downRight();
		Engine.Frame();
		Assert.Equal(ws.ps.speed, rb.velocity.x);
		Assert.True(ws.ps.transform.localScale.x > 0);
		ws.upRight();
		Engine.Frame();
		Assert.Equal(0, rb.velocity.x);
		// There is no contact yet, so this jump leaves y velocity at 0.
		ws.downUp();
		Assert.Equal(0, rb.velocity.y);
		H.Touch(ws.ps, H.Go("ground"));
		ws.downUp();
		Assert.Equal(ws.ps.jumpSpeed, rb.velocity.y);
		Assert.True(ws.sJump.isPlaying);
		ws.ps.gameObject.SetActive(false);
		ws.downRight();
		Assert.Equal(0, rb.velocity.x);
	}
}
