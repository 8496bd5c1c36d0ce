/*
 * Checks the title scene (level 0). Taps place click particles and, after enough taps, remove
 * Obj_2D. The sprite component steps its texture offset through grid cells in the loop modes that
 * mode sets up.
 */
using UnityEngine;
using Xunit;

public class titleTests {
	[Fact]
	public void clicks_spawn_particles_show_and_reload () {
		play.load(0);
		play.tap(3, 2);
		Assert.Equal(new Vector3(3, 2, -3), play.find("Particle_click(Clone)").transform.position);
		// Taps 2 to 10 keep Obj_2D; by the 21st tap, it and the particles are gone.
		for (int i = 2; i <= 10; i++) play.tap(i, 1);
		Assert.NotNull(play.find("Obj_2D"));
		for (int i = 11; i <= 21; i++) play.tap(i, 1);
		Assert.Null(play.find("Obj_2D"));
		Assert.Null(play.find("Particle_click(Clone)"));
	}

	static string cell () { return str(play.find("sprite").renderer.sharedMaterial.mainTextureOffset); }
	static string str (Vector2 v) { return v.x + " " + v.y; }

	// the title's sprite, set to another mode as in the inspector
	static void mode (int loop) {
		play.load(0);
		GameObject g = play.find("sprite");
		Object.Destroy(g.GetComponent<easy_sprite_soldevex>());
		easy_sprite_soldevex s = g.AddComponent<easy_sprite_soldevex>();
		// A 4 by 2 grid gives cells 0.25 wide and 0.5 high, which is the scale checked below.
		s.hor_row = 4; s.ver_col = 2; s._loop = loop;
		Player.Frames(1);
	}

	[Fact]
	public void sprite_steps_cells_in_each_mode () {
		play.load(0);
		Assert.Equal("0.25 0.5", str(play.find("sprite").renderer.sharedMaterial.mainTextureScale));
		Player.Seconds(0.1f);
		Assert.Equal("0.25 0.5", cell());
		Player.Seconds(0.6f);
		Assert.Equal("1.75 0", cell());
		Player.Seconds(0.1f);
		Assert.Equal("0 0.5", cell());
		mode(2);
		Player.Seconds(2);
		Assert.Equal("1.75 0", cell());
		mode(2);
		play.get<easy_sprite_soldevex>("sprite")._selfDelete = true;
		Player.Seconds(2);
		Assert.Null(play.find("sprite"));
		mode(3);
		// Each nextTiling advances mode 3 by one cell; after five, the offset reads 0 0.
		for (int i = 0; i < 5; i++) {
			play.find("sprite").SendMessage("nextTiling");
			Player.Seconds(1);
			if (i == 1) Assert.Equal("0.25 0.5", cell());
		}
		Assert.Equal("0 0", cell());
		mode(4);
		Player.Seconds(1);
		Assert.Equal("0 0.5", cell());
		// In mode 4 the offset rests at 0 0.5 after a tap and 2 s, and reads 0.25 0.5 0.15 s after
		// the next tap.
		play.tap(0, 5);
		Player.Seconds(2);
		Assert.Equal("0 0.5", cell());
		play.tap(0, 5);
		Player.Seconds(0.15f);
		Assert.Equal("0.25 0.5", cell());
	}
}
