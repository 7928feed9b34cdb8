/*
 * Loads level data from text resources into static state and spawns objects from it. Init must run
 * first: it allocates the coordinate grid, finds the parent and prefab transforms, and fills the
 * grid from the base coordinate file. loadLevel then reads speeds and a cell grid and places each
 * trap or chicken at the matching grid coordinate; wipeLevel destroys what was spawned.
 */
using UnityEngine;

public class levelManager : MonoBehaviour {

    public static string coordPath = "coordonnees-base";
    public static TextAsset coordText;
    public static Vector3[,] coordVectors;

    public static string levelPath = "levels/level";

    public static Transform cube;
    public static Transform ennemis;
    public static Transform poule;
    public static Transform trap;

    public static Transform Traps;

    public static int currentLevel;

    public static float levelSpeed;
    public static float levelIncreaseSpeed;

    public static float levelRotationSpeed;
    public static float levelIncreaseRotationSpeed;

    public static void Init(){
		// The grid is indexed [column, row], so the coordinate file may hold at most 30 cells per
		// line and 100 lines.
		coordVectors = new Vector3[30, 100]; //a ajuster par rapport a la taille du niveau
		ennemis = GameObject.Find ("ennemis").transform;
        poule = GameObject.Find("poule").transform;
        trap = GameObject.Find("trap").transform;
        Traps = GameObject.Find("Traps").transform;
        loadCoord ();
	}

    public static void loadCoord() {
		coordText = Resources.Load (coordPath) as TextAsset;
		string fileText = coordText.text;
		if (fileText.Length > 0) {
			string[] ligne = fileText.Split('\n');

			if(ligne.Length>0){
			 for (var i=0; i<ligne.Length; i++){
                    string nextL = ligne[i];
                    // Each line holds cells separated by '|', each an "x,y,z" triple; blank cells
                    // are skipped but still advance the column.
                    string[] carreaux = nextL.Split('|');
					    if (carreaux.Length > 0) {
						    for (var j=0; j<carreaux.Length; j++) {
							    if(carreaux[j].Trim()!=string.Empty){
								    string[] coords = carreaux[j].Split(',');
								    Vector3 coord = new Vector3(convertToFloat(coords[0]),convertToFloat(coords[1]),convertToFloat(coords[2]));
								    
								    // A zero triple is not stored, leaving that slot at its
								    // default zero vector.
								    if(coord!=Vector3.zero){
									    coordVectors[j,i] = coord;
								    }
							    }
							
						    }
					    }
                }
			}
		}
	}

    public static void loadLevel(int level) {
        currentLevel = level;
        coordText = Resources.Load(levelPath + level) as TextAsset;
        string fileText = coordText.text;

        int x = 0;
        int y = 0;

        if (fileText.Length > 0) {
            string[] ligne = fileText.Split('\n');

            if (ligne.Length > 0) {

                // The first four lines each carry one value before any comma: speed, speed
                // increase, rotation speed (halved here) and rotation increase; the fifth line is
                // skipped and the grid starts at the sixth.
                levelSpeed = convertToFloat(ligne[0].Split(',')[0]);
                levelIncreaseSpeed = convertToFloat(ligne[1].Split(',')[0]);

                levelRotationSpeed = convertToFloat(ligne[2].Split(',')[0])/2;
                levelIncreaseRotationSpeed = convertToFloat(ligne[3].Split(',')[0]);

                Debug.Log (levelSpeed+"+"+ levelIncreaseRotationSpeed);

                for (var i=5; i<ligne.Length; i++) {
                    x = 0;
                    y = i-5;
                    string nextL = ligne[i];
                    // Cells are comma separated here, and x counts placing cells rather than raw
                    // columns.
                    string[] carreaux = nextL.Split(',');
                    if (carreaux.Length > 0) {
                        for (var j=0; j<carreaux.Length; j++) {
                            string cell = carreaux[j].Trim();
                            if(cell=="T") InstantiateTrap(x,y);
                            // A two-character cell such as c2 makes a chicken of group 2, clever
                            // only when the first character is c.
                            if(cell.Length>1) {
                                int numGroup = int.Parse(cell[1].ToString());
                                InstantiatePoule(x,y,numGroup,cell[0]);
                            }
                            // For example, the row "T, X, c2" puts a trap at x 0, skips the X
                            // without advancing, and puts the chicken at x 1.
                            if(cell!="X" && cell!=string.Empty) x++;
                        }
                    }
                }
            }
        }
    }

    public static void wipeLevel() {
        // Destroy is deferred to the end of the frame, so these loops still reach every child.
        foreach (Transform p in ennemis) {
            Object.Destroy(p.gameObject);
        }
        foreach (Transform t in Traps) {
            Object.Destroy(t.gameObject);
        }
    }

    public static void InstantiateTrap(int x,int y){
        Transform t = GameObject.Instantiate(trap);
        // Coordinates come from coordVectors, so Init must have run; the LookAt and -90 turn point
        // the up axis away from the world origin, then a random spin by a multiple of 10 degrees
        // follows.
        t.position = coordVectors[x, y];
        t.LookAt(Vector3.zero);
        t.Rotate(-90, 0, 0);
        t.Rotate(0,UnityEngine.Random.Range(0,36)*10,0,Space.World);
        t.parent = Traps;
    }

    public static void InstantiatePoule(int x,int y,int group,char type){
        Transform p = GameObject.Instantiate(poule);
        p.position = coordVectors[x, y];
        p.LookAt(Vector3.zero);
        p.Rotate(-90,0,0);
        p.Rotate(0,UnityEngine.Random.Range(0,36)*10,0,Space.World);
        p.GetComponent<chickManager>().group = group;
        p.GetComponent<chickManager>().clever = type=='c';
        p.GetComponent<chickManager>().Init();
        p.parent = ennemis;
    }

	/// <summary>
	/// The files write decimals with a point, whatever the device culture.
	/// </summary>
	public static float convertToFloat(string s){
		return float.Parse (s, System.Globalization.CultureInfo.InvariantCulture);
	}
}
