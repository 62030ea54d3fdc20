/*
 * Runs a car menu. It finds the cars entry whose object name equals the shared TRIGGERED_CAR
 * string, recolors that car's body or rim materials, and starts a level for it. Body and rim
 * recolors both match substrings of that name: names containing "Truck" edit two fixed material
 * slots (3 and 4), and other names edit one material chosen by lookup. A color pick is saved to
 * PlayerPrefs under "car" or "rim" as its index. The Level methods turn the matched car's array
 * position into a LoadLevel.levelIndex and then load scene build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CARS : MonoBehaviour {

	/// <summary>
	/// Objects whose names are compared against TRIGGERED_CAR; their array order sets the position
	/// getCurrentCar returns, and so the level mapping.
	/// </summary>
	public GameObject[] cars;
	/// <summary>
	/// Body materials in fixed slots: GetMaterialForCar returns slots 0, 1 and 5 to 9, and the
	/// Truck branch of carColor edits slots 3 and 4 together.
	/// </summary>
	public Material[] car_materials;
	/// <summary>
	/// Rim materials in fixed slots: GetMaterialForCarRims returns slots 0, 1 and 5 to 8, and the
	/// Truck branch of carRimsColor edits slots 3 and 4.
	/// </summary>
	public Material[] car_rims_materials;
	public GameObject levels;
	public GameObject colors;

	/// <summary>
	/// Static, so it keeps its value across scene loads; each Level method overwrites it before it
	/// picks a level.
	/// </summary>
	public static int currentCarIndex = 0;

	void Start () {
		if (PlayerPrefs.GetInt ("car", 999)!=999) {
			PlayerPrefs.SetInt ("car", PlayerPrefs.GetInt ("car"));
		}
		if (PlayerPrefs.GetInt ("rim", 999)!=999) {
			PlayerPrefs.SetInt ("rim", PlayerPrefs.GetInt ("rim"));
		}
	}

	/// <summary>
	/// Applies the body color only when some cars entry is named TRIGGERED_CAR; with no match
	/// nothing is changed or saved, and duplicate names apply it once per match.
	/// </summary>
	public void SetColorToCar(int index){
		for (int i=0;i<cars.Length;i++) {
			if (cars [i].transform.name.Equals (RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR)) {
				carColor (index);
				// The saved value is the color index (0 to 5), not the color itself.
				PlayerPrefs.SetInt ("car", index);
			}
		}
	}

	/// <summary>
	/// Same match-then-apply flow as SetColorToCar, but for rims and the "rim" key.
	/// </summary>
	public void SetColorToRims(int index){
		for (int i=0;i<cars.Length;i++) {
			if (cars [i].transform.name.Equals (RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR)) {
				carRimsColor (index);
				PlayerPrefs.SetInt ("rim", index);
			}
		}
	}

	/// <summary>
	/// The first matching substring wins, so a name containing both "Sedan" and "PBR" gets slot 0;
	/// a name that matches none of them returns null.
	/// </summary>
	public Material GetMaterialForCar(string str){
		if (str.Contains ("Sedan")) {
			return car_materials [0];
		} else if (str.Contains ("PBR")) {
			return car_materials [1];
		}else if (str.Contains ("Motor")) {
			return car_materials [9];
		}else if (str.Contains ("INCC")) {
			return car_materials [5];
		}else if (str.Contains ("ICC")) {
			return car_materials [6];
		}else if (str.Contains ("Car_2")) {
			return car_materials [7];
		}else if (str.Contains ("Car_3")) {
			return car_materials [8];
		}
		return null;
	}

	/// <summary>
	/// Recolors the body material of the TRIGGERED_CAR car for color index 0 to 5; any other index
	/// leaves the materials unchanged. Each case parses a fixed hex string into the main color, and
	/// each also sets "_SpecColor".
	/// </summary>
	public void carColor(int index){
		string carLevelSelect = RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR;
		// Truck names skip GetMaterialForCar and recolor slots 3 and 4 together, so both get the
		// same colors.
		if (carLevelSelect.Contains ("Truck")) {
			if (index == 0) {
				Color col = new Color ();
				// Colors are written as #RRGGBBAA strings and parsed into col by
				// TryParseHtmlString.
				ColorUtility.TryParseHtmlString ("#001C81FF", out col);
				// Editing a shared Material changes every renderer that uses it, not just one car
				// instance.
				car_materials [3].color = col;
				car_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out spec);
				car_materials [3].SetColor ("_SpecColor", spec);
				car_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 1) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#008101FF", out col);
				car_materials [3].color = col;
				car_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#00620DFF", out spec);
				car_materials [3].SetColor ("_SpecColor", spec);
				car_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 2) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#968500FF", out col);
				car_materials [3].color = col;
				car_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#636100FF", out spec);
				car_materials [3].SetColor ("_SpecColor", spec);
				car_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 3) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#810000FF", out col);
				car_materials [3].color = col;
				car_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#940000FF", out spec);
				car_materials [3].SetColor ("_SpecColor", spec);
				car_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 4) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out col);
				car_materials [3].color = col;
				car_materials [4].color = col;
				// Indices 4 and 5 set the specular color to black instead of parsing one.
				car_materials [3].SetColor("_SpecColor", Color.black);
				car_materials [4].SetColor("_SpecColor", Color.black);
			}
			if (index == 5) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#1A1A1AFF", out col);
				car_materials [3].color = col;
				car_materials [4].color = col;
				car_materials [3].SetColor("_SpecColor", Color.black);
				car_materials [4].SetColor("_SpecColor", Color.black);
			}
		} else {
			// Looked up once before the index cases; for a name that matches no substring this is
			// null.
			Material mat = GetMaterialForCar (carLevelSelect);
			if (index == 0) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#001C81FF", out col);
				mat.color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out spec);
				mat.SetColor ("_SpecColor", spec);
			}
			if (index == 1) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#008101FF", out col);
				mat.color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#00620DFF", out spec);
				mat.SetColor ("_SpecColor", spec);
			}
			if (index == 2) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#968500FF", out col);
				mat.color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#636100FF", out spec);
				mat.SetColor ("_SpecColor", spec);
			}
			if (index == 3) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#810000FF", out col);
				mat.color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#940000FF", out spec);
				mat.SetColor ("_SpecColor", spec);
			}
			if (index == 4) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out col);
				mat.color = col;
				mat.SetColor("_SpecColor", Color.black);
			}
			// Unlike the Truck branch, index 5 here sets a parsed specular color rather than
			// black.
			if (index == 5) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#1A1A1AFF", out col);
				mat.color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out spec);
				mat.SetColor ("_SpecColor", spec);
			}
		}
	}

	/// <summary>
	/// Rim counterpart of GetMaterialForCar; "INCC" and "ICC" names both map to slot 5, and
	/// unmatched names return null.
	/// </summary>
	public Material GetMaterialForCarRims(string str){
		if (str.Contains ("Sedan")) {
			return car_rims_materials [0];
		}else if (str.Contains ("PBR")) {
			return car_rims_materials [1];
		}else if (str.Contains ("Motor")) {
			return car_rims_materials [8];
		}else if (str.Contains ("INCC")) {
			return car_rims_materials [5];
		}else if (str.Contains ("ICC")) {
			return car_rims_materials [5];
		}else if (str.Contains ("Car_2")) {
			return car_rims_materials [6];
		}else if (str.Contains ("Car_3")) {
			return car_rims_materials [7];
		}
		return null;
	}

	/// <summary>
	/// Recolors the rim material of the TRIGGERED_CAR car for index 0 to 5, with the same Truck and
	/// non-Truck split as carColor.
	/// </summary>
	public void carRimsColor(int index){
		string carLevelSelect = RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR;

		if (carLevelSelect.Contains ("Truck")) {
			if (index == 0) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#001C81FF", out col);
				car_rims_materials [3].color = col;
				car_rims_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out spec);
				car_rims_materials [3].SetColor ("_SpecColor", spec);
				car_rims_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 1) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#008101FF", out col);
				car_rims_materials [3].color = col;
				car_rims_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#00620DFF", out spec);
				car_rims_materials [3].SetColor ("_SpecColor", spec);
				car_rims_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 2) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#968500FF", out col);
				car_rims_materials [3].color = col;
				car_rims_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#636100FF", out spec);
				car_rims_materials [3].SetColor ("_SpecColor", spec);
				car_rims_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 3) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#810000FF", out col);
				car_rims_materials [3].color = col;
				car_rims_materials [4].color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#940000FF", out spec);
				car_rims_materials [3].SetColor ("_SpecColor", spec);
				car_rims_materials [4].SetColor ("_SpecColor", spec);
			}
			if (index == 4) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out col);
				car_rims_materials [3].color = col;
				car_rims_materials [4].color = col;
				car_rims_materials [3].SetColor("_SpecColor", Color.black);
				car_rims_materials [4].SetColor("_SpecColor", Color.black);
			}
			if (index == 5) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#1A1A1AFF", out col);
				car_rims_materials [3].color = col;
				car_rims_materials [4].color = col;
				car_rims_materials [3].SetColor("_SpecColor", Color.black);
				car_rims_materials [4].SetColor("_SpecColor", Color.black);
			}
		} else {
			// For non-Truck cars, indices 0 to 2 set only the main color, so _SpecColor keeps
			// whatever an earlier pick or the asset left there; indices 3 to 5 also set it.
			if (index == 0) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#001C81FF", out col);
				GetMaterialForCarRims (carLevelSelect).color = col;
			}
			if (index == 1) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#008101FF", out col);
				GetMaterialForCarRims (carLevelSelect).color = col;
			}
			if (index == 2) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#968500FF", out col);
				GetMaterialForCarRims (carLevelSelect).color = col;
			}
			if (index == 3) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#810000FF", out col);
				Material mat = GetMaterialForCarRims (carLevelSelect);
				mat.color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out spec);
				mat.SetColor ("_SpecColor", spec);
			}
			if (index == 4) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out col);
				Material mat = GetMaterialForCarRims (carLevelSelect);
				mat.color = col;
				mat.SetColor("_SpecColor", Color.black);
			}
			if (index == 5) {
				Color col = new Color ();
				ColorUtility.TryParseHtmlString ("#1A1A1AFF", out col);
				Material mat = GetMaterialForCarRims (carLevelSelect);
				mat.color = col;
				Color spec = new Color ();
				ColorUtility.TryParseHtmlString ("#808080FF", out spec);
				mat.SetColor ("_SpecColor", spec);
			}
		}
	}

	/// <summary>
	/// Flips the active state of both panels; if exactly one starts active, each call swaps which
	/// one is shown.
	/// </summary>
	public void StartGG(){
		levels.SetActive (!levels.activeSelf);
		colors.SetActive (!colors.activeSelf);
	}

	/// <summary>
	/// Returns the position of the last cars entry named TRIGGERED_CAR, or 0 when none matches,
	/// which looks the same as a match at position 0. Example: names A, B, A with "A" give 2.
	/// </summary>
	public int getCurrentCar(){
		int index = 0;
		for (int i=0; i<cars.Length; i++) {
			if (cars [i].transform.name.Equals (RALNEVAN.RFPSMP2.VehicleMainCharacterPosition.TRIGGERED_CAR)) {
				index = i;
			}
		}
		return index;
	}

	/// <summary>
	/// Maps the selected car's position to a LoadLevel.levelIndex, for example position 2 gives 8;
	/// positions other than 0, 1, 2 and 5 leave levelIndex at its previous value.
	/// </summary>
	public void Level1(){
		currentCarIndex = getCurrentCar ();
		if (currentCarIndex == 1) {
			// Only position 1 also sets EVP.VehicleManager.defaultVehicle, to 1.
			EVP.VehicleManager.defaultVehicle = currentCarIndex;
			LoadLevel.levelIndex = 2;
		} else if (currentCarIndex == 0) {
			LoadLevel.levelIndex = 5;
		}else if (currentCarIndex == 2) {
			LoadLevel.levelIndex = 8;
		}else if (currentCarIndex == 5) {
			LoadLevel.levelIndex = 10;
		}
		// Scene build index 1 loads for every car, so the chosen level travels only through the
		// static levelIndex set above.
		SceneManager.LoadSceneAsync (1);
	}

	/// <summary>
	/// Same mapping as Level1 with other values; positions 2 and 5 both give 11.
	/// </summary>
	public void Level2(){
		currentCarIndex = getCurrentCar ();
		if (currentCarIndex == 1) {
			EVP.VehicleManager.defaultVehicle = currentCarIndex;
			LoadLevel.levelIndex = 3;
		} else if (currentCarIndex == 0) {
			LoadLevel.levelIndex = 6;
		}else if (currentCarIndex == 2) {
			LoadLevel.levelIndex = 11;
		}else if (currentCarIndex == 5) {
			LoadLevel.levelIndex = 11;
		}
		SceneManager.LoadSceneAsync (1);
	}

	/// <summary>
	/// Same mapping as Level1; for example, position 5 gives 12.
	/// </summary>
	public void Level3(){
		currentCarIndex = getCurrentCar ();
		if (currentCarIndex == 1) {
			EVP.VehicleManager.defaultVehicle = currentCarIndex;
			LoadLevel.levelIndex = 4;
		} else if (currentCarIndex == 0) {
			LoadLevel.levelIndex = 7;
		}else if (currentCarIndex == 2) {
			LoadLevel.levelIndex = 9;
		}else if (currentCarIndex == 5) {
			LoadLevel.levelIndex = 12;
		}
		SceneManager.LoadSceneAsync (1);
	}

	/// <summary>
	/// Same mapping as Level1; position 1 gives 5, which is also what Level1 gives for position 0.
	/// </summary>
	public void Level4(){
		currentCarIndex = getCurrentCar ();
		if (currentCarIndex == 1) {
			EVP.VehicleManager.defaultVehicle = currentCarIndex;
			LoadLevel.levelIndex = 5;
		} else if (currentCarIndex == 0) {
			LoadLevel.levelIndex = 9;
		}else if (currentCarIndex == 2) {
			LoadLevel.levelIndex = 10;
		}else if (currentCarIndex == 5) {
			LoadLevel.levelIndex = 13;
		}
		SceneManager.LoadSceneAsync (1);
	}
}
