/*
 * Maps an integer kind id (the constants below) to a per-kind table of MyAnimatorListSet entries,
 * an animator controller name and four float timings. The kind ids are row numbers into ADatas,
 * and the column constants pick a field within a row. Each getter checks the id against Empty,
 * then reads and casts that cell. Several rows reuse the same table array, so they share its
 * contents. All members are static, so callers never need an instance of this MonoBehaviour.
 */
using UnityEngine;

[System.Serializable]
public class AnimatorData : MonoBehaviour {

/// <summary>
/// Returned by no row; every getter tests for this value and returns null, "" or 0f instead of
/// indexing ADatas. Any other id outside 0–20, such as -2 or 21, is not checked and throws
/// IndexOutOfRangeException from the array access.
/// </summary>
public static int 	Empty 				= -1;
public static int	Hostage 			= 1;
public static int	Snipe 				= 2;
public static int	Animal 				= 3;
public static int	Pistol 				= 4;
/// <summary>
/// Has no initializer, so it holds the int default 0 and selects row 0 of ADatas (the "Assault"
/// row). Giving it a value would move it onto a different row.
/// </summary>
public static int	Assault;
/// <summary>
/// Row 5 repeats row 0 exactly: the same AnimatorDataAssault table, the "Assault" controller name
/// and 1.8/0.36/0.5/0.1 timings. As a result, getAnimatorController(Machine) returns "Assault", not
/// a name of its own.
/// </summary>
public static int	Machine				= 5;
public static int	Shotgun				= 6;
public static int	Grenade				= 7;
/// <summary>
/// Row 8 uses AnimatorDataAssault with the controller name "M32mgl", so
/// getAnimatorControllerPath(Mgl) gives "Controllers/M32mgl".
/// </summary>
public static int	Mgl					= 8;
public static int	Kidnapper			= 9;
public static int	HostageKidnapped 	= 10;
/// <summary>
/// Row 11 uses the Shield table and has all four timings at 0f.
/// </summary>
public static int	Shield 				= 11;
public static int	M134 				= 12;
public static int	Reporter 			= 13;
public static int	Explorer 			= 14;
public static int	Rider 				= 15;
public static int	Gunner 				= 16;
public static int	Assault2 			= 17;
public static int	Fnp90 				= 18;
public static int	CcoltAnaconda 		= 19;
public static int	M60 				= 20;

/// <summary>
/// Every "Shot" entry across these tables carries {"Shot Over"} as its fifth argument and {"Shot"}
/// as its sixth, and each table with a "Shot" entry also has its own "Shot Over" entry. Renaming
/// either one means editing both. Here, each entry given 2 that names a path uses a "Top Additive."
/// path, and each entry given 1 uses "Top Override." or "Reload Load.". Load's single path string
/// joins two such names with "|". Rows 0, 5, 8, 12, 17, 18 and 20 all point at this one array
/// object.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataAssault 			= {new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Change"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load|Reload load Shotgun.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Hide Left", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Reload2", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Reload2"}), new MyAnimatorListSet("Lanuch", 2, true,true,new string[]{""},new string[]{""},new string[]{"Top Additive.Lanuch"}),new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}),new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim","Kneel"}, new string[]{""}),new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle","Run Left"}, new string[]{""})};
/// <summary>
/// Hostage table: its three movement entries (Run, Scare, Walk) list each other and Wave in their
/// sixth argument. Wave and the two Die entries pass false as the third argument and give a "Base
/// Layer." path.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataHostage			= {new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Wave", "Scare", "Walk"}, new string[]{""}), new MyAnimatorListSet("Scare", 0, true, false, new string[]{""}, new string[]{"Wave", "Walk"}, new string[]{""}), new MyAnimatorListSet("Wave", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Wave"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Walk", 0, true, false, new string[]{""}, new string[]{"Wave", "Scare"}, new string[]{""})};
/// <summary>
/// Same entries as AnimatorDataAssault except that Load has only "Top Override.Load", with no "|"
/// part, and there are no Reload2 or Lanuch entries. It is shared by the Snipe, Pistol and Colt
/// anaconda rows.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataSnipe			    = {new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}),new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Change"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true,true,new string[]{""},new string[]{""},new string[]{"Top Additive.Hurt2"}),new MyAnimatorListSet("Hide Left", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim", "Kneel"}, new string[]{""}),new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle","Run Left"}, new string[]{""})};
/// <summary>
/// One "Run" entry with no linked names or paths, used only by row 3.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataAnimal			    = {new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""})};
/// <summary>
/// Follows the Snipe layout, but Change points at "Top Override.Load" instead of "Top
/// Override.Change". Load is also "Top Override.Load", so both entries name the same path. Row 7 is
/// the only user.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataGrenade			= {new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Load"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Hide Left", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim", "Kneel"}, new string[]{""}),new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle","Run Left"}, new string[]{""})};
/// <summary>
/// Unlike the Assault-style tables, Shot and the Hurt entries use 0 with "Base Layer." paths. Shot
/// lists two paths, and Hurt1 and Hurt2 both name "Base Layer.Hurt". "Hostage Die" passes false for
/// both flags yet still names "Base Layer.Aim".
/// </summary>
public static MyAnimatorListSet[] AnimatorDataKidnapper 		= {new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Lift", "Idle"}, new string[]{""}), new MyAnimatorListSet("Shot", 0, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Base Layer.Kidnapper Shot", "Base Layer.Shot"}), new MyAnimatorListSet("Shot Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Idle", "Aim"}, new string[]{""}), new MyAnimatorListSet("Hostage Die", 0, false, false, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Aim"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Reload", "Top Override.Load"}), new MyAnimatorListSet("Hurt1", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Hurt2", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Lift"}, new string[]{""})};
/// <summary>
/// Giddy, Thank, Lift and Idle list one another in their sixth argument. Idle also lists "Aim", a
/// name that has no entry in this table.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataHostageKidnapped 	= {new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{"Thank", "Lift", "Idle"}, new string[]{""}), new MyAnimatorListSet("Thank", 0, false, true, new string[]{""}, new string[]{"Giddy", "Lift", "Idle"}, new string[]{"Base Layer.Thank"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Thank", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Lift", "Giddy", "Thank"}, new string[]{""})};
/// <summary>
/// Shot, Shot Over and both Hurt entries use 1 here while still naming "Top Additive." paths. That
/// differs from the Assault table, where those paths go with 2, so the number cannot be derived
/// from the path prefix.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataShield 			= {new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Walk Left", "Walk Right", "Idle"}, new string[]{""}), new MyAnimatorListSet("Shot", 1, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Walk Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Idle", "Lift", "Walk Right"}, new string[]{""}), new MyAnimatorListSet("Walk Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Idle", "Lift", "Walk Left"}, new string[]{""}), new MyAnimatorListSet("Shot Over", 1, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Walk Left", "Walk Right", "Aim", "Idle"}, new string[]{""}), new MyAnimatorListSet("Hurt1", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Walk Left", "Walk Right", "Aim", "Lift"}, new string[]{""})};
/// <summary>
/// The three Action entries use an "Action." prefix rather than "Base Layer.", and each lists "Run"
/// as its only linked name.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataReporter 			= {new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Action", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Action.Action1"}), new MyAnimatorListSet("Action2", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Action.Action2"}), new MyAnimatorListSet("Action3", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Action.Action3"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"})};
/// <summary>
/// Like AnimatorDataReporter but with a single Action entry under "Base Layer.Action".
/// </summary>
public static MyAnimatorListSet[] AnimatorDataExplorer 			= {new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Action", 0, true, true, new string[]{""}, new string[]{"Run"}, new string[]{"Base Layer.Action"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"})};
/// <summary>
/// Identical to AnimatorDataAssault, including the "|" Load path, plus one extra "Reload Shotgun"
/// entry. That entry lists "Shot" and "Load" and names "Reload load Shotgun.Reload Shotgun", the
/// same prefix used in Load's second path.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataShotgun			= {new MyAnimatorListSet("Shot", 2, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Top Additive.Shot"}), new MyAnimatorListSet("Run", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Run", "Run Left", "Run Right", "Kneel", "Roll", "Idle", "Lift", "Run Player"}, new string[]{""}), new MyAnimatorListSet("Run Left", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Run Right", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run", "Kneel", "Roll", "Idle"}, new string[]{""}), new MyAnimatorListSet("Change", 1, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Change"}), new MyAnimatorListSet("Reload", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Reload Load.Reload", "Reload Load.Load"}), new MyAnimatorListSet("Kneel", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Roll", "Idle", "Lift"}, new string[]{""}), new MyAnimatorListSet("Load", 1, true, true, new string[]{""}, new string[]{"Shot"}, new string[]{"Top Override.Load|Reload load Shotgun.Load"}), new MyAnimatorListSet("Hurt1", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt1"}), new MyAnimatorListSet("Hurt2", 2, true, true, new string[]{""}, new string[]{""}, new string[]{"Top Additive.Hurt2"}), new MyAnimatorListSet("Hide Left", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Left"}), new MyAnimatorListSet("Hide Right", 0, true, true, new string[]{""}, new string[]{"Hide Over"}, new string[]{"Base Layer.Hide Right"}), new MyAnimatorListSet("Hide Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Run"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die1"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die2"}), new MyAnimatorListSet("Shot Over", 2, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Roll", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Idle"}, new string[]{""}), new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Aim", "Run Left", "Run Right", "Run", "Kneel", "Roll"}, new string[]{""}), new MyAnimatorListSet("Victory", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Victory"}), new MyAnimatorListSet("Reload2", 1, false, true, new string[]{""}, new string[]{""}, new string[]{"Top Override.Reload2"}), new MyAnimatorListSet("Lanuch", 2, true,true,new string[]{""},new string[]{""},new string[]{"Top Additive.Lanuch"}), new MyAnimatorListSet("Reload Shotgun", 1, true,true,new string[]{""},new string[]{"Shot","Load"},new string[]{"Reload load Shotgun.Reload Shotgun"}), new MyAnimatorListSet("Die Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Lift", 0, true, false, new string[]{""}, new string[]{"Aim", "Kneel"}, new string[]{""}),new MyAnimatorListSet("Run Player", 0, true, false, new string[]{""}, new string[]{"Aim", "Run", "Run Right", "Kneel", "Roll", "Idle","Run Left"}, new string[]{""})};
/// <summary>
/// Die1 and Die2 both name "Base Layer.Die", and Hurt1 and Hurt2 both name "Base Layer.Hurt". The
/// second entry of each pair therefore differs from the first only by its entry name. Ride lists
/// only the two Hurt entries.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataRider 			= {new MyAnimatorListSet("Hurt1", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Hurt2", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Ride", 0, true, false, new string[]{""}, new string[]{"Hurt1", "Hurt2"}, new string[]{""})};
/// <summary>
/// Hurt1 and Hurt2 each list both "Base Layer.Hurt1" and "Base Layer.Hurt2", whereas Rider uses one
/// shared path. Idle and Aim link only to the Hurt entries.
/// </summary>
public static MyAnimatorListSet[] AnimatorDataGunner 			= {new MyAnimatorListSet("Idle", 0, true, false, new string[]{""}, new string[]{"Hurt1", "Hurt2"}, new string[]{""}), new MyAnimatorListSet("Aim", 0, true, false, new string[]{""}, new string[]{"Hurt1", "Hurt2"}, new string[]{""}), new MyAnimatorListSet("Hurt1", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt1", "Base Layer.Hurt2"}), new MyAnimatorListSet("Hurt2", 0, true, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Hurt1", "Base Layer.Hurt2"}), new MyAnimatorListSet("Die1", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Die2", 0, false, true, new string[]{""}, new string[]{""}, new string[]{"Base Layer.Die"}), new MyAnimatorListSet("Shot", 0, true, true, new string[]{"Shot Over"}, new string[]{"Shot"}, new string[]{"Base Layer.Shot"}), new MyAnimatorListSet("Shot Over", 0, true, true, new string[]{""}, new string[]{""}, new string[]{""}), new MyAnimatorListSet("Giddy", 0, true, false, new string[]{""}, new string[]{""}, new string[]{""})};

		/// <summary>
		/// Column indices into each ADatas row: 0 is the MyAnimatorListSet[] table, 1 is the
		/// controller name string, and 2–5 are boxed floats. Rows must keep this column order,
		/// because the getters cast by position.
		/// </summary>
		public static int 		Animator_Data 	 = 0	;
         public static int 		Animator_Controller 	 = 1	;
         /// <summary>
         /// In every row with non-zero timings, each "Max" column holds a smaller number than the
         /// column before it. For example, row 0 has 1.8 then 0.36, and 0.5 then 0.1.
         /// </summary>
         public static int 		Reload_Time		 = 2	;
         public static int 		Reload_Time_Max	 = 3	;
         public static int 		Load_Time		 = 4	;
         public static int 		Load_Time_Max	 = 5;

		/// <summary>
		/// C# runs static initializers in textual order, so this array must stay below the table
		/// fields it references; placed above them, it would capture null arrays. Timings are boxed
		/// as object, so each must be a float literal with the f suffix. A value like 0 or 1.8
		/// would box as int or double, and the (float) unboxing cast in the getters would throw
		/// InvalidCastException. There are 21 rows, numbered 0–20 to line up with the kind
		/// constants.
		/// </summary>
		public static object[][] ADatas	= new object[][]{new object[]{AnimatorDataAssault 			, "Assault"			, 1.8f, 0.36f, 0.5f, 0.1f},
										                 new object[]{AnimatorDataHostage 			, "Hostage"			, 0f ,0f ,0f ,0f},
										                 new object[]{AnimatorDataSnipe 			, "Snipe"			, 1.8f, 0.36f, 1.2f, 0.24f},
										                 new object[]{AnimatorDataAnimal 			, "Animal"			, 0f ,0f ,0f ,0f},
										                 new object[]{AnimatorDataSnipe 			, "Pistol"			, 1.8f, 0.36f, 0.5f, 0.1f},
										                 new object[]{AnimatorDataAssault 			, "Assault"			, 1.8f, 0.36f, 0.5f, 0.1f},
										                 new object[]{AnimatorDataShotgun 			, "Shotgun"			, 0.3f, 0.1f, 1.2f, 0.24f},
										                 new object[]{AnimatorDataGrenade 			, "Grenade"			, 0.6f, 0.2f, 0.34f, 0.1f},
										                 new object[]{AnimatorDataAssault 			, "M32mgl"			, 2f, 0.4f, 0.5f, 0.1f},
										                 new object[]{AnimatorDataKidnapper 		, "Kidnapper"		, 1.8f, 0.36f, 0.3f, 0.1f},
		                                                 new object[]{AnimatorDataHostageKidnapped 	, "Hostage_Kidnapped", 0f, 0f, 0f, 0f},
		                                                 new object[]{AnimatorDataShield 			, "Shield"			, 0f, 0f, 0f, 0f},
		                                                 new object[]{AnimatorDataAssault 			, "M134"			, 1.8f, 0.36f, 0.5f, 0.1f},
                                                         new object[]{AnimatorDataReporter 			, "Reporter"		, 0f, 0f, 0f, 0f},
                                                         new object[]{AnimatorDataExplorer 			, "Explorer"		, 0f, 0f, 0f, 0f},
                                                         new object[]{AnimatorDataRider 			, "Rider"			, 0f, 0f, 0f, 0f},
                                                         new object[]{AnimatorDataGunner 			, "Gunner"			, 0f, 0f, 0f, 0f},
                                                         new object[]{AnimatorDataAssault 			, "Assault_2"		, 1.8f, 0.36f, 0.5f, 0.1f},
                                                         new object[]{AnimatorDataAssault 			, "Assault_fnp90"	, 1.8f, 0.36f, 0.5f, 0.1f},
                                                         new object[]{AnimatorDataSnipe 			, "Colt anaconda"	, 1.8f, 0.36f, 0.5f, 0.1f},
                                                         new object[]{AnimatorDataAssault 			, "M60"				, 1.8f, 0.36f, 0.5f, 0.1f}};

/// <summary>
/// Returns the shared array itself, so changing one of its elements changes it for every row and
/// caller that uses the same table. For example, getAnimatorData(Pistol) and
/// getAnimatorData(CcoltAnaconda) return the same AnimatorDataSnipe object.
/// </summary>
public static MyAnimatorListSet[] getAnimatorData(int _idx)
{
	// Empty yields null, not an empty array, so callers must null-check before iterating.
	return (_idx != Empty) ? (MyAnimatorListSet[])ADatas[_idx][Animator_Data]: null;
}

/// <summary>
/// Returns the bare controller name from column 1, such as "Hostage_Kidnapped" for id 10.
/// </summary>
public static string getAnimatorController(int _idx)
{
	// Empty yields "" here, while getAnimatorData yields null for the same id.
	return (_idx != Empty) ? (string)ADatas[_idx][Animator_Controller]:"";
}

/// <summary>
/// Prefixes column 1 with "Controllers/". Concatenating a string with an object calls its ToString,
/// so no cast is needed. For example, id 18 gives "Controllers/Assault_fnp90".
/// </summary>
public static string getAnimatorControllerPath(int _idx)
{
	// Empty returns "" without any "Controllers/" prefix.
	return (_idx != Empty) ? "Controllers/"+ ADatas[_idx][Animator_Controller]:"";
}

/// <summary>
/// Same as the one-argument overload, except that three model names add a suffix to the controller
/// name. Any other model name, including null, leaves it unchanged.
/// </summary>
public static string getAnimatorControllerPath(int _idx, string model_name)
{
	// Checked before the cast below, because ADatas[-1] would throw.
	if(_idx==Empty)
		return "";

	// The cast succeeds because column 1 is a string in every row.
	var animator_name = (string)ADatas[_idx][Animator_Controller];
	// Exact, case-sensitive matches only. For example, id 0 with "character_09" becomes
	// "Assault_Bear", and id 2 with "character_07" becomes "Snipe_Woman". String == returns false
	// for a null model_name rather than throwing.
	if(model_name=="character_09")
		animator_name += "_Bear";
	else if(model_name=="character_10")
		animator_name += "_Android";
	else if(model_name=="character_07")
		animator_name += "_Woman";
	// Yields, for example, "Controllers/Assault_Bear", or "Controllers/M60" when no suffix
	// applies.
	return "Controllers/"+animator_name;
}

/// <summary>
/// Reads column 2. Kinds whose row holds 0f (Hostage, Animal, Shield, Reporter and others) return
/// the same 0f as Empty, so a zero result does not tell the two apart. For example, id 6 returns
/// 0.3f and id 2 returns 1.8f.
/// </summary>
public static float getTimeReload(int _idx)
{
	// The unboxing cast needs the stored object to be exactly a float, as described at ADatas.
	return (_idx != Empty) ? (float)ADatas[_idx][Reload_Time]:0f;
}

/// <summary>
/// Reads column 3. For example, id 8 returns 0.4f, and ids 0 and 2 both return 0.36f.
/// </summary>
public static float getTimeReloadMax(int _idx)
{
	// Empty returns 0f; other ids are cast with no range check.
	return (_idx != Empty) ? (float)ADatas[_idx][Reload_Time_Max]:0f;
}

/// <summary>
/// Reads column 4. Rows sharing a table can still differ here: id 2 returns 1.2f but id 19 returns
/// 0.5f, though both use AnimatorDataSnipe.
/// </summary>
public static float getTimeLoad(int _idx)
{
	// Same Empty test and unboxing rule as the other timing getters.
	return (_idx != Empty) ? (float)ADatas[_idx][Load_Time]:0f;
}

/// <summary>
/// Reads column 5. For example, id 7 returns 0.1f and id 6 returns 0.24f.
/// </summary>
public static float getTimeLoadMax(int _idx)
{
	// Empty returns 0f, matching rows whose timings are all zero.
	return (_idx != Empty) ? (float)ADatas[_idx][Load_Time_Max]:0f;

}
}
