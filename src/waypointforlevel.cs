/*
 * Configures a level when it loads. It reads the game type, level number and multiplayer mode from
 * PlayGameType, then writes level-specific values into shared statics and into the
 * ShooterGameCamera on the main camera's parent. The statics are the GlobalScript flags and level,
 * FirstAnimatorScript.tmax and tmin, and the wave counts in levelwavescript and levelwaveEnemy. A
 * two-level switch, first on game type and then on level number, picks one hard-coded set of
 * values. Two flags are reset first so that only the chosen branch can turn them on, and a final
 * environment and weapon check can still override the camera's lower vertical limit.
 */
using UnityEngine;

/// <summary>
/// Has no fields of its own; all its work happens once in Awake, and its effects outlive the method
/// in statics and in the camera component. It needs a scene whose main camera has a parent object
/// carrying ShooterGameCamera.
/// </summary>
public class waypointforlevel : MonoBehaviour {


	/// <summary>
	/// Awake runs once as the component loads, before Start on the objects loaded with it, so the
	/// camera limits and statics written here are in place before any of those Start methods run.
	/// Inside the method the order matters: the flag resets come first, then the mode-based level,
	/// then the type and level switch, and last the vertical override, which must stay after the
	/// switch so it can replace what a case wrote.
	/// </summary>
	void Awake () {
		// Cleared on every load so that a true value left in the static by an earlier scene does
		// not carry over. Within this method only the outer default branch, when multiPlayType is
		// TypeSingle, sets it back to true.
		GlobalScript.ismultiplayerEnemy = false;
		// Same reset pattern for withDivine: within this method only the TypeSix and TypeSeven
		// branches set it to true, so every other game type starts the level with it false.
		GlobalScript.withDivine = false;
		// Every later camera assignment goes through this object. Camera.main is null when no
		// camera is tagged MainCamera, and a camera with no parent has a null transform.parent; in
		// either case this line throws and nothing below runs. Each later GetComponent call looks
		// up the same component again, and if the parent has no ShooterGameCamera the first
		// assignment through it throws.
		GameObject shootercam = Camera.main.transform.parent.gameObject;

		// Runs before the switch and on every load in this mode, so GlobalScript.level is 28
		// whatever type or level is chosen. Other multiplayer modes leave the static as it was.
		if(PlayGameType.multiPlayType == MultiPlayType.TypeSingle){
			GlobalScript.level = 28;
		}

		// The outer switch picks the game type and the inner switches pick
		// PlayGameType.singlePlayGameTypeLevel. Each case writes only some of the available
		// values. A camera limit or wave count that a case does not assign keeps whatever it
		// already held, and for statics such as levelwavescript.no_of_wave that can be a value
		// written for an earlier level, because statics persist across scene loads. A type with no
		// case of its own falls through to the default branch at the end.
		switch (PlayGameType.singlePlayGameType) {
		// TypeOne gives each of levels 1 to 35 its own case, and every one sets tmax to 1 and tmin
		// to 0. The wave count rises with the level number: 1 wave for level 1, 2 for levels 2 to
		// 12, 3 for levels 13 to 27 and 4 for levels 28 to 35. A level outside 1 to 35 matches no
		// case and changes nothing here.
		case SinglePlayGameType.TypeOne:
			// Cases are grouped by viewing arc, not by number: several levels reuse the same
			// horizontal limits and start heading, for example 17 with 30, 9 with 25 and 34, and 5
			// with 10 and 15. To keep the levels of a group identical apart from their wave count,
			// all cases of the group must be changed together.
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Level 17 is one of the few TypeOne cases that also bounds the vertical angle, here
			// from -24 to 20. Its horizontal arc runs from 205 to 318, a span of 113 degrees, and
			// the start heading of 250 is 45 degrees above the lower limit.
			case 17:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera> ().minHorizontalAngle = 205f;
				shootercam.GetComponent<ShooterGameCamera> ().maxHorizontalAngle = 318f;
				shootercam.GetComponent<ShooterGameCamera> ().minVerticalAngle = -24f;
				shootercam.GetComponent<ShooterGameCamera> ().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = 250;
				break;
			// Level 30 repeats level 17's camera values exactly, including the -24 to 20 vertical
			// band. Only the wave count differs, 4 instead of 3, following the rule for levels 28
			// to 35.
			case 30:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera> ().minHorizontalAngle = 205f;
				shootercam.GetComponent<ShooterGameCamera> ().maxHorizontalAngle = 318f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -24f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 250;
				break;
			// Levels 24 and 33 share the 100 to 236 arc, 136 degrees wide, with a start heading of
			// 180, which is 80 degrees above the lower limit. No vertical limits are written, so
			// the component's existing minVerticalAngle and maxVerticalAngle stay in force.
			case 24:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 236f;
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = 180;
				break;
			// Level 33 has level 24's arc and start heading; the count rises from 3 to 4 waves
			// because 33 falls in the 28 to 35 band.
			case 33:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 236f;
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = 180;
				break;
			// Levels 22 and 35 share the 245 to 346 arc and start at 300. As in most TypeOne
			// cases, only the horizontal pair and the start heading are written to the camera.
			case 22:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 245f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 346f;
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = 300;
				break;
			// Level 35, the highest TypeOne level handled, reuses level 22's arc and start heading
			// with 4 waves.
			case 35:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 245f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 346f;
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = 300;
				break;
			// Levels 11 and 29 share the 169 to 280 arc, 111 degrees wide, with the start heading
			// at 200. Level 11 gets 2 waves as part of the 2 to 12 band.
			case 11:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 169f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 280f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 200;
				break;
			// Level 29 copies level 11's camera values and takes 4 waves, so within the pair only
			// the wave count tells the levels apart.
			case 29:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 169f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 280f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 200;
				break;
			// Levels 14 and 32 share the 30 to 135 arc and start at 60, 30 degrees above the lower
			// limit.
			case 14:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 135f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 60;
				break;
			// Level 32 uses level 14's camera values with 4 waves.
			case 32:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 135f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 60;
				break;
			// Levels 9, 25 and 34 share the arc from -16 to 85. The lower limit is negative, so
			// the allowed range crosses heading 0. The start at 50 is 66 degrees above the lower
			// limit and 35 below the upper.
			case 9:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50;
				break;
			// Level 25 uses level 9's arc and start heading with 3 waves, the count for levels 13
			// to 27.
			case 25:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50;
				break;
			// Level 34 is the third level on the -16 to 85 arc, here with 4 waves.
			case 34:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50;
				break;
			// Levels 16 and 28 share the narrower 175 to 256 arc, 81 degrees wide, starting at
			// 230.
			case 16:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 175f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 256f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 230;
				break;
			// Level 28 copies level 16's camera setup and is the lowest-numbered TypeOne level
			// given 4 waves.
			case 28:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 175f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 256f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 230;
				break;
			// Levels 21 and 31 share the arc from -19 to 53 and start exactly at heading 0, which
			// lies inside that range.
			case 21:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -19f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 53f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0;
				break;
			// Level 31 repeats level 21's camera values with 4 waves.
			case 31:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 4;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -19f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 53f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0;
				break;
			// Level 1 is the only TypeOne level with a single wave. Like levels 12 and 20, which
			// share its -70 to 57 arc, it writes no initialAngleH, so the camera keeps whatever
			// start heading the component already held.
			case 1:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 1;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -70f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 57f;
				break;
			// Levels 2 and 6 share the narrow -30 to 34 arc, 64 degrees wide, and start at 0.
			case 2:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 34f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0;
				break;
			// Levels 3, 18 and 27 use the 0 to 90 arc with a start heading of 45, its exact
			// midpoint. They raise only the lower vertical limit, to -13; maxVerticalAngle is not
			// written and keeps its existing value.
			case 3:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 0f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 90f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -13f;
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = 45f;
				break;
			// Two stacked labels share one body, so levels 18 and 27 get identical values and,
			// both being in the 13 to 27 band, 3 waves each. The body otherwise matches level 3's,
			// so the three levels differ only in wave count.
			case 18:
			case 27:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 0f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 90f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -13f;
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = 45f;
				break;
			// Levels 4 and 19 share the 20 to 105 arc with a start at 50.
			case 4:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 105f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50;
				break;
			// Level 19 uses level 4's camera values with 3 waves.
			case 19:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 105f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50;
				break;
			// Levels 5, 10 and 15 share the 110 to 225 arc starting at 150; levels 5 and 10 get 2
			// waves and level 15 gets 3.
			case 5:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 110f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 225f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 150;
				break;
			// Level 6 matches level 2 in every value, camera and wave count alike.
			case 6:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 34f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0;
				break;
			// Level 10 matches level 5 in every value.
			case 10:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 110f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 225f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 150;
				break;
			// Level 12 uses level 1's -70 to 57 arc, again without an initialAngleH, but with 2
			// waves.
			case 12:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -70f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 57f;
				break;
			// Level 15 uses level 5's arc and start heading with 3 waves.
			case 15:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 110f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 225f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 150;
				break;
			// Level 20 is the third level on the -70 to 57 arc, with 3 waves and no start heading
			// written.
			case 20:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -70f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 57f;
				break;
			// Levels 7 and 26 share the 63 to 132.5 arc, the only TypeOne limit with a fractional
			// value, and start at 100.
			case 7:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 63f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 132.5f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 100;
				break;
			// Level 26 uses level 7's camera values with 3 waves.
			case 26:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 63f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 132.5f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 100;
				break;
			// Level 13 has an arc of its own, -105 to -22, with the start at -90, 15 degrees above
			// the lower limit. It is the first level of the 3-wave band.
			case 13:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -105f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -22f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -90;
				break;
			// Levels 8 and 23 use the arc from -191 to -111, which reaches past -180; the values
			// are written as given, with no conversion into another range in this method. Like
			// levels 3, 18 and 27, they also set minVerticalAngle to -13, and they start at -140.
			case 8:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 2;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -191f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -111f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -13f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -140;
				break;
			// Level 23 uses level 8's values with 3 waves.
			case 23:
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -191f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -111f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -13f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -140;
				break;
			}
			// Leaving the outer switch here still lets the vertical override after it run.
			break;
		// TypeTwo, TypeThree and TypeFour have inner switches whose cases 1 to 5 are all empty.
		// For these types the method only resets the two flags, sets the single-mode level and may
		// apply the vertical override at the end. tmax, tmin, the wave counts and every camera
		// field keep their existing values.
		case SinglePlayGameType.TypeTwo:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			}
			break;
		// Empty like TypeTwo: no value is written for any level.
		case SinglePlayGameType.TypeThree:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			}
			break;
		// Empty like TypeTwo and TypeThree.
		case SinglePlayGameType.TypeFour:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			}
			break;
		// TypeFive covers levels 1 to 10 and sets tmax to 0 rather than TypeOne's 1. No case
		// writes a wave count, so levelwavescript.no_of_wave keeps its earlier value. Several
		// levels reuse one camera set: 4 with 10, and 6 with 8 and 9.
		case SinglePlayGameType.TypeFive:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				// Level 1 writes only the -40 to 30 arc; the start heading and the vertical limits
				// keep their existing values.
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -40f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 30f;
				break;
			// Level 2 has level 1's arc and also fixes the start heading at 0.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -40f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0;
				break;
			// Level 3 widens the vertical band to -20 to 50 on the -90 to -40 arc and starts at
			// -69.
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -90f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -40f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			// Level 4's set, -74 to -14 starting at -42, recurs at level 10.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -74f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -42f;
				break;
			// Level 5 uses the -127 to -60 arc with the -20 to 50 vertical band and starts at -94;
			// TypeSeven level 2 uses the same values.
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -127f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -94f;
				break;
			// Level 6 is the first case here that sets initialAngleV as well. Its vertical band is
			// only -9 to 2, 11 degrees tall, and the start pitch of -4 lies inside it. The same
			// six values recur for levels 8 and 9 and in TypeSeven level 10 and TypeSeventeen
			// level 8.
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 19f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 83f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			// Level 7 sets the 143 to 220 arc, a start of 175 and a -9 to 10 vertical band with a
			// start pitch of -4; TypeSix level 9 and TypeSeven levels 5 and 7 use the same values.
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 143f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 220f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 175f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			// Level 8 repeats level 6.
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 19f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 83f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			// Level 9 repeats level 6 as well.
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 19f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 83f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			// Level 10 repeats level 4.
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -74f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -42f;
				break;
			}
			break;
		// TypeSix and TypeSeven are the only branches that set withDivine. They set it before
		// their inner switch, so it is true for every level of these types, even a level number
		// that has no case.
		case SinglePlayGameType.TypeSix:
			GlobalScript.withDivine = true;
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Level 1 is the only TypeSix case that writes a wave count, 1. Levels 2 to 10 leave
			// levelwavescript.no_of_wave at its previous value.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 1;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 26f;
				GlobalScript.withDivine = true;
				break;
			// Level 2 narrows the arc to 20 to 68 and starts at 50; TypeSeven levels 4, 6 and 8
			// use the same three values.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 68f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				GlobalScript.withDivine = true;
				break;
			// Level 3 reuses level 1's -35 to 26 arc and adds a start heading of 0.
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 26f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0f;
				break;
			// Levels 4, 6, 7, 8 and 10 share the -85 to -5 arc starting at -50, so half of the
			// TypeSix levels get the same camera setup.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -85f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -50f;
				break;
			// Level 5 uses the -40 to 30 arc of TypeFive levels 1 and 2, starting at 0.
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -40f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -85f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -50f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -85f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -50f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -85f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -50f;
				break;
			// Level 9 is the only TypeSix case that writes vertical limits or initialAngleV, using
			// the 143 to 220 set shared with TypeFive level 7.
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 143f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 220f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 175f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -85f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -50f;
				break;
			}
			break;
		// TypeSeven sets withDivine the same way TypeSix does, and none of its cases writes a wave
		// count.
		case SinglePlayGameType.TypeSeven:
			GlobalScript.withDivine = true;
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Levels 1 and 3 share the -35 to 26 arc starting at 0.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 26f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0f;
				break;
			// Level 2 takes the -127 to -60 arc and the -20 to 50 vertical band, starting at -94.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -127f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -94f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 26f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 0f;
				break;
			// Levels 4, 6 and 8 share the 20 to 68 arc starting at 50.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 68f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				break;
			// Levels 5 and 7 use the 143 to 220 set with the -9 to 10 vertical band and a start
			// pitch of -4.
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 143f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 220f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 175f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 68f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 143f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 220f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 175f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 68f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				break;
			// Level 9's arc, -69 to -14, is 5 degrees narrower than TypeFive's -74 to -14 and has
			// the same -42 start.
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -69f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -42f;
				break;
			// Level 10 uses the 19 to 83 set with the tight -9 to 2 vertical band.
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 19f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 83f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			}
			break;
		// TypeEight writes 3 waves for levels 1 to 5 and no wave count for levels 6 to 10, which
		// keep the previous value. Level 1's values match TypeSixteen levels 5, 6 and 8.
		case SinglePlayGameType.TypeEight:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 72f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			// Levels 2 and 4 share the -90 to -40 arc and levels 3 and 5 use -103 to -61. All four
			// start at -69, which lies inside both arcs.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -90f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -103f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -61f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -90f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -103f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -61f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			// From level 6 on, cases add vertical limits, here -16 to 20 with a start pitch of 8,
			// on the -80 to -26 arc starting at -60.
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -80f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -26f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				break;
			// Level 7 keeps level 6's vertical values and start heading but narrows the arc to -70
			// to -29.
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -70f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -29f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				break;
			// Level 8 switches to the 20 to 68 arc with the -9 to 2 vertical band and a start
			// pitch of -4.
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 68f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			// Level 9 is level 7 with the lower limit moved from -70 to -68.
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -68f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -29f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				break;
			// Level 10 uses 40 to 85 with a start of 50, 10 degrees above the lower limit, and the
			// -9 to 2 vertical band.
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 40f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			}
			break;
		// TypeNine writes 3 waves for levels 1 to 5, 7 and 9, and no wave count for levels 6, 8
		// and 10. Levels 1, 5, 7 and 9 share the 18 to 70 arc starting at 36.
		case SinglePlayGameType.TypeNine:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 18f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 70f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			// Levels 2 and 3 share the -116 to -73 arc with a start heading of -69.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -116f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -73f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -116f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -73f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			// Level 4 moves the arc to -105 to -60 and keeps the -69 start.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -105f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -69f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 18f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 70f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			// Level 6 adds the -16 to 20 vertical band with a start pitch of 8, on the -94 to -29
			// arc starting at -50.
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -94f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -29f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -50f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 18f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 70f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			// Level 8 is level 6 with the arc narrowed to -88 to -31.
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -88f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -31f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -50f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 18f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 70f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			// Level 10 uses 20 to 77 with the -9 to 2 band and a start pitch of -4.
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 77f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			}
			break;
		// TypeTen uses three camera sets, each with vertical limits but no initialAngleV. Levels
		// 1, 2, 3, 7 and 9 get 35 to 116 with -9 to 10 and a start of 85. Levels 4, 6, 8 and 10
		// get 176 to 242 with -10 to 15 and a start of 209, and level 5 gets 133 to 242 with 0 to
		// 30 and a start of 172. No case writes a wave count.
		case SinglePlayGameType.TypeTen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			// Level 4 opens the second set; its start of 209 is 33 degrees above the 176 lower
			// limit.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 176f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 15f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 209f;
				break;
			// Level 5 alone raises minVerticalAngle to 0, the highest lower vertical limit in
			// TypeTen, and its arc is the widest here at 109 degrees.
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 133f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = 0f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 172f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 176f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 15f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 209f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 176f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 15f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 209f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 176f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 15f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 209f;
				break;
			}
			break;
		// TypeEleven writes all six camera fields in every case, each with the -16 to 20 vertical
		// band; only the horizontal arc and the two start angles vary.
		case SinglePlayGameType.TypeEleven:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Levels 1, 4 and 6 use the -100 to -30 arc and start at heading -41 and pitch 13.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -41f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			// Levels 2, 3 and 5 use the -1 to 50 arc and start at 45 and pitch 15; TypeTwelve's
			// default label uses these same values.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 45f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 45f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -41f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 45f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -41f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			// Level 7 uses 35 to 85 and starts at 80, 5 degrees below the upper limit.
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 80f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			// Level 8 runs from 50 to 113 and starts at 109, 4 degrees below the upper limit.
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 113f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 109f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			// Levels 9 and 10 share 47 to 117, starting at 116 with a pitch of 13.
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 47f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 117f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 116f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 47f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 117f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 116f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			}
			break;
		// TypeTwelve, like TypeEleven, writes all six camera fields in each case. Unlike most
		// types it also has a default label, so a level outside 1 to 10 still gets a full camera
		// setup.
		case SinglePlayGameType.TypeTwelve:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Levels 1, 2 and 3 share the -1 to 50 arc starting at 40 and pitch 15.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			// Levels 4, 6 and 7 share 35 to 85 starting at 80; levels 5 and 8 share -100 to -30
			// starting at -40 and pitch 13.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 80f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 80f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 80f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			// Levels 9 and 10 use the widest arc in this type, -200 to -100, with the start at its
			// midpoint of -150 and a wider -20 to 30 vertical band.
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -200f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -150f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -200f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -150f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			// Taken for level 0, negative levels and levels above 10. It applies the -1 to 50 set
			// starting at 45, which matches TypeEleven levels 2, 3 and 5 rather than TypeTwelve's
			// own levels 1 to 3, which start at 40.
			default:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 45f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			}
			break;
		// TypeThirteen writes all six camera fields in every case and has no default label, so a
		// level outside 1 to 10 changes nothing for this type.
		case SinglePlayGameType.TypeThirteen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Level 1 uses 35 to 85 starting at 80 with pitch 15; levels 8 to 10 keep that arc but
			// start at 65 with pitch 13.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 80f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			// Levels 2 and 6 use -100 to -30 with the -16 to 20 vertical band.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			// Level 3 matches level 2 except that maxVerticalAngle is 80, which makes the vertical
			// band 96 degrees tall instead of 36.
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 80f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			// Levels 4, 5 and 7 use -1 to 50 with a start heading of 10, 11 degrees above the
			// lower limit.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -1f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 15f;
				break;
			// Levels 8, 9 and 10 are identical.
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 65f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 65f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 85f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 65f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			}
			break;
		// TypeFourteen uses three sets, each with a start pitch of 8. Levels 1, 2, 3 and 10, and
		// any other level through the default label, get -62 to 25 starting at -60. Levels 4, 5,
		// 6, 8 and 9 get -36 to 55 starting at -20, and level 7 gets 160 to 256 with a -15 to 45
		// vertical band starting at 250.
		case SinglePlayGameType.TypeFourteen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// The -60 start is only 2 degrees above the -62 lower limit.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -62f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 25f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -62f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 25f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -62f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 25f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			// The -36 to 55 arc is 91 degrees wide, 4 degrees wider than the 87-degree set of
			// levels 1 to 3.
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -36f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 55f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -36f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 55f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -36f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 55f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			// Level 7 is the only TypeFourteen case with a positive arc and a vertical band other
			// than -16 to 20.
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 160f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 256f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -15f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 45f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 250f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -36f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 55f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -36f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 55f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -62f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 25f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			// A level outside 1 to 10 gets the same values as levels 1, 2, 3 and 10.
			default:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -62f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 25f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -60f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			}
			break;
		// In TypeFifteen, levels 1, 4 and 5 share -110 to -60 starting at -65, and levels 2 and 3
		// share -20 to 70 starting at 45. Levels 6, 7, 9 and 10 share -5 to 80 with a narrower -14
		// to 12 vertical band, and level 8 has its own -90 to 0. Every case, the default included,
		// starts at pitch 8.
		case SinglePlayGameType.TypeFifteen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -110f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -65f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 70f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 45f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 70f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 45f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -110f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -65f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -110f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -65f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			// The -14 to 12 band used here is 26 degrees tall, against 36 for the -16 to 20 band
			// of the other TypeFifteen cases.
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 80f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 12f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 80f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 12f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			// Level 8's arc ends exactly at 0, with the start at -10, near that upper end.
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -90f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 0f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 80f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 12f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -5f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 80f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 12f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 40f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			// For a level outside 1 to 10, the default uses values that no numbered TypeFifteen
			// case has: -10 to 75 starting at 30, with the -16 to 20 vertical band.
			default:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 75f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			}
			break;
		// TypeSixteen has no default label. Levels 1 and 2 write only the -25 to 40 arc, and
		// levels 3 and 4 share one full set. Levels 5, 6 and 8 write 3 waves on the 20 to 72 arc,
		// and levels 7, 9 and 10 share -100 to -11 starting at -25 with pitch 8.
		case SinglePlayGameType.TypeSixteen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Only the horizontal pair is written, so the start heading, the pitch and the
			// vertical limits keep their existing values.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -25f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 40f;
				break;
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -25f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 40f;
				break;
			// Levels 3 and 4 pair the -105 to -55 arc with a -20 to 20 vertical band and a start
			// pitch of 13.
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -105f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -55f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 280f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -105f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -55f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 280f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 13f;
				break;
			// Levels 5, 6 and 8 are the only TypeSixteen cases that set a wave count; the others
			// keep the previous value.
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 72f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 72f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			// The -100 to -11 arc is 89 degrees wide, and the start at -25 sits 14 degrees below
			// its upper end.
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -11f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -25f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				levelwavescript.no_of_wave = 3;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 72f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 36f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -11f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -25f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -100f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -11f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -16f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -25f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = 8f;
				break;
			}
			break;
		// TypeSeventeen writes no wave count. Levels 2, 3 and 4 share -127 to -60 with a -20 to 35
		// vertical band, levels 5 and 10 share -69 to -14, and levels 6, 7 and 9 share 20 to 74.
		// Level 8 uses the 19 to 83 set with the -9 to 2 band.
		case SinglePlayGameType.TypeSeventeen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			// Level 1 writes only the -30 to 40 arc, so every other camera field keeps its
			// existing value.
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -30f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 40f;
				break;
			// The arc and start match TypeFive level 5, but maxVerticalAngle is 35 here instead of
			// 50.
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -127f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -94f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -127f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -94f;
				break;
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -127f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -60f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -20f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -94f;
				break;
			// Level 5 uses the same -69 to -14 arc and -42 start as TypeSeven level 9.
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -69f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -42f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 74f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 74f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 19f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 83f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 2f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleV = -4f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 20f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 74f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 50f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -69f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -14f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -42f;
				break;
			}
			break;
		
		// TypeEighteen reuses TypeTen's three camera sets exactly, assigned to different levels.
		// The 35 to 116 set goes to levels 1, 2, 3 and 5, the 176 to 242 set to levels 4, 7 and 8,
		// and the 133 to 242 set to levels 6, 9 and 10. Editing one of these sets in TypeTen needs
		// the same edit here to keep them alike.
		case SinglePlayGameType.TypeEighteen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 2:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 3:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 4:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 176f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 15f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 209f;
				break;
			case 5:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 35f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 116f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -9f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 10f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 85f;
				break;
			case 6:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 133f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = 0f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 172f;
				break;
			case 7:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 176f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 15f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 209f;
				break;
			case 8:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 176f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = -10f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 15f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 209f;
				break;
			case 9:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 133f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = 0f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 172f;
				break;
			case 10:
				FirstAnimatorScript.tmax = 0;
				FirstAnimatorScript.tmin = 0;
				shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = 133f;
				shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = 242f;
				shootercam.GetComponent<ShooterGameCamera>().minVerticalAngle = 0f;
				shootercam.GetComponent<ShooterGameCamera>().maxVerticalAngle = 30f;
				shootercam.GetComponent<ShooterGameCamera>().initialAngleH = 172f;
				break;
			}
			break;
		// TypeNineteen has only empty cases, so like TypeTwo it changes nothing beyond the steps
		// outside the switch.
		case SinglePlayGameType.TypeNineteen:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			}
			break;
		// Empty like TypeNineteen.
		case SinglePlayGameType.TypeTwenty:
			switch (PlayGameType.singlePlayGameTypeLevel) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			}
			break;
		// Reached for any game type that has no case above. Unless multiPlayType is TypeSingle it
		// writes nothing; in that mode, which also set GlobalScript.level to 28 at the top, it
		// sets up a 20-wave session.
		default:
			if(PlayGameType.multiPlayType == MultiPlayType.TypeSingle){
				// The only place in this method that sets ismultiplayerEnemy to true, undoing the
				// reset at the top.
				GlobalScript.ismultiplayerEnemy = true;
				FirstAnimatorScript.tmax = 1;
				FirstAnimatorScript.tmin = 0;
				// Both levelwavescript and levelwaveEnemy get 20 waves; no other branch in this
				// method writes levelwaveEnemy.no_of_wave.
				levelwavescript.no_of_wave = 20;
				levelwaveEnemy.no_of_wave = 20;
				shootercam.GetComponent<ShooterGameCamera> ().minHorizontalAngle = -70f;
				shootercam.GetComponent<ShooterGameCamera> ().maxHorizontalAngle = 70f;
				// The start heading is the midpoint of the two limits just written: (70 + -70) / 2
				// = 0. It reads those values back from the component, so it must follow the two
				// assignments above it; placed earlier, it would average whatever limits the
				// component held before.
				shootercam.GetComponent<ShooterGameCamera> ().initialAngleH = (shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle + shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle)/2;
				// With isTwoMain set, all three horizontal values are overwritten: the arc becomes
				// -225 to -150, 75 degrees wide, and the start -180 lies inside it. The midpoint
				// computed just above is discarded in this case, and the vertical limits are not
				// written in either case.
				if (GlobalScript.isTwoMain) {
					shootercam.GetComponent<ShooterGameCamera>().minHorizontalAngle = -225f;
					shootercam.GetComponent<ShooterGameCamera>().maxHorizontalAngle = -150f;
					shootercam.GetComponent<ShooterGameCamera>().initialAngleH = -180f;
				}
			}
			break;
		}
		// Runs after the switch, so it overrides any minVerticalAngle a case set. C# binds &&
		// tighter than ||, so the test reads as EnvironmentTwo with the Catapult weapon, or
		// TypeOne in EnvironmentFive. For example, TypeOne level 17 in EnvironmentFive first gets
		// -24 from its case and then -5 here. TypeOne in EnvironmentTwo with another weapon
		// matches neither pair and keeps the case value.
		if (PlayGameType.environmentType == EnvironmentType.EnvironmentTwo
			&& PlayGameType.singlePlayWeapon == SinglePlayWeapon.Catapult
			|| PlayGameType.singlePlayGameType == SinglePlayGameType.TypeOne
			&& PlayGameType.environmentType == EnvironmentType.EnvironmentFive) {
			// Only the lower vertical limit changes; maxVerticalAngle and the start pitch keep the
			// values set above. For a level whose case never wrote minVerticalAngle, -5 replaces
			// the value the component already held.
			shootercam.GetComponent<ShooterGameCamera> ().minVerticalAngle = -5f;
		}
	}
}
