/*
 * Builds the play scene in Awake from static mode flags on Menu, checked in a fixed order:
 * checkpoint, Park, career, free, Drift, then Stunt. Only the first true flag is acted on. Each
 * mode sets the camera far clip plane, instantiates its map and possibly a level prefab at the
 * origin, may move the car and enables or disables the game managers and spawner. Level indices
 * come from the static selections on Level_Cp, Level_Park and Level_Career, and a negative
 * selection skips building a level.
 */
using UnityEngine;

namespace EVP
{
public class level_secimi : MonoBehaviour {

	    public GameObject car;

		/// <summary>
		/// These arrays are indexed directly by the selected level number, so each needs an entry
		/// for every level that can be selected.
		/// </summary>
		public GameObject[] lvl_park;
		public GameObject[] lvl_checkpoint;
		public GameObject[] lvl_career;
		public GameObject cp_icon;

		public GameObject map_0;
        public GameObject map_1;
		public GameObject map_park;

		public GameObject spawner;

		public GameObject Drift_Map;
		public GameObject Stunt_Map;

		public GameObject gameManager_cp;
		public GameObject gameManager_park;
		public GameObject gameManager_career;
		public GameObject gameManager_free;
		public GameObject gameManager_Drift;
		public GameObject gameManager_Stunt;

        public GameObject VehicleRespawn;

		/// <summary>
		/// r_num picks the free-mode map and r_num2 picks a spawn point on it.
		/// </summary>
		int r_num;
		int r_num2;

		int car_index;

        public Camera cam;

	// Use this for initialization
	void Awake () {

		// The integer Random.Range excludes its upper bound, so this is 0 or 1; it is rolled every
		// time but only used in free mode.
		r_num = Random.Range (0, 2);		

		if (Menu.checkpoint) {
            // Far clip distances per mode: 174 for checkpoint, 186 for park and career, 198 for
            // free, and 498 for drift and stunt.
            cam.farClipPlane = 174f;
            // The checkpoint branch disables the other managers before checking the level index;
            // gameManager_cp itself keeps whatever state the scene gives it.
            gameManager_park.SetActive (false);
			gameManager_career.SetActive (false);
			gameManager_free.SetActive (false);
			gameManager_Stunt.SetActive (false);
			gameManager_Drift.SetActive (false);

			if (Level_Cp.selectedLeveL_cp >= 0) {
			

				// An even level index uses map_1 and an odd one uses map_0; for example, level 4
				// gets map_1 and level 3 gets map_0. Career mode uses the same rule.
				if (Level_Cp.selectedLeveL_cp%2==0)
					{
						Instantiate (lvl_checkpoint[Level_Cp.selectedLeveL_cp], new Vector3 (0, 0, 0), Quaternion.identity);
						Instantiate (cp_icon, new Vector3 (0, 0, 0), Quaternion.identity);
						Instantiate(map_1,new Vector3(0,0,0),Quaternion.identity);
					}
					else
					{
						Instantiate (lvl_checkpoint[Level_Cp.selectedLeveL_cp], new Vector3 (0, 0, 0), Quaternion.identity);
						Instantiate (cp_icon, new Vector3 (0, 0, 0), Quaternion.identity);
						Instantiate(map_0,new Vector3(0,0,0),Quaternion.identity);
					}

            spawner.SetActive(true);
			}
		} 

		else if (Menu.Park) {

            cam.farClipPlane = 186f;

            if (Level_Park.selectedLeveL_park >= 0) {

				// Park mode always uses map_park, whatever the level index.
				Instantiate(map_park,new Vector3(0,0,0),Quaternion.identity);

				Instantiate (lvl_park[Level_Park.selectedLeveL_park], new Vector3 (0, 0, 0), Quaternion.identity);

				// The spawner is disabled only in park mode; drift and stunt leave it as the scene
				// has it.
				spawner.SetActive (false);
				gameManager_cp.SetActive (false);
				gameManager_career.SetActive (false);
				gameManager_free.SetActive (false);
				gameManager_Stunt.SetActive (false);
				gameManager_Drift.SetActive (false);

			}
		} 

		else if (Menu.career) 
		{

            cam.farClipPlane = 186f;

            if (Level_Career.selectedLeveL_career >= 0) {

			if (Level_Career.selectedLeveL_career%2==0)
			{
					Instantiate (lvl_career[Level_Career.selectedLeveL_career], new Vector3 (0, 0, 0), Quaternion.identity);
					Instantiate(map_1,new Vector3(0,0,0),Quaternion.identity);
			}
			else
			{
					Instantiate (lvl_career[Level_Career.selectedLeveL_career], new Vector3 (0, 0, 0), Quaternion.identity);
					Instantiate(map_0,new Vector3(0,0,0),Quaternion.identity);
			}

				spawner.SetActive (true);
				gameManager_cp.SetActive (false);
				gameManager_park.SetActive (false);
				gameManager_free.SetActive (false);
				gameManager_Stunt.SetActive (false);
				gameManager_Drift.SetActive (false);

			}

		} else if (Menu.free) {


            cam.farClipPlane = 198f;

			switch (r_num) {


			case 0:
				// For example, r_num 0 with r_num2 2 places the car at (-105, 0, 215) facing 180°;
				// map_0 has three spawn points (0–2) and map_1 has four (0–3).
				r_num2 = Random.Range (0, 3);

                    Instantiate(map_0, new Vector3(0, 0, 0), Quaternion.identity);

				if (r_num2 == 2) {
					car.transform.position = new Vector3 (-105, 0, 215);
					car.transform.rotation = Quaternion.Euler (0, 180, 0);
				} else if (r_num2 == 1) {
					car.transform.position = new Vector3 (66, 0, 120);
					car.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else{
					car.transform.position = new Vector3 (141, 0, 119);
					car.transform.rotation = Quaternion.Euler (0, 45, 0);
				}

				break;

			case 1:
				r_num2 = Random.Range (0, 4);

                    Instantiate(map_1, new Vector3(0, 0, 0), Quaternion.identity);

				if (r_num2 == 3) {
					car.transform.position = new Vector3 (216,0,120);
					car.transform.rotation = Quaternion.Euler (0, 0, 0);
				} else if (r_num2 == 2) {
					car.transform.position = new Vector3 (65,0,141);
					car.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (r_num2 == 1) {
					car.transform.position = new Vector3 (45, 0, 194);
					car.transform.rotation = Quaternion.Euler (0, 90, 0);
				} else{
					car.transform.position = new Vector3 (60, 0, 141);
					car.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				break;
			}				

			gameManager_cp.SetActive (false);
			gameManager_park.SetActive (false);
			gameManager_career.SetActive (false);
			// Free mode is the only branch that enables its own manager along with the spawner.
			gameManager_free.SetActive (true);

            spawner.SetActive(true);
			gameManager_Stunt.SetActive (false);
			gameManager_Drift.SetActive (false);

		}

		else if (Menu.Drift) {

			cam.farClipPlane = 498f;

			Instantiate(Drift_Map,new Vector3(0,0,0),Quaternion.identity);

			car.transform.position = new Vector3(532,0,354);
			car.transform.rotation = Quaternion.Euler(0,0,0);

			gameManager_cp.SetActive (false);
			gameManager_park.SetActive (false);
			gameManager_career.SetActive (false);
			gameManager_free.SetActive (false);
			gameManager_Stunt.SetActive (false);
			gameManager_Drift.SetActive (true);

		}
			
		else if(Menu.Stunt){

			cam.farClipPlane = 498f;

			Instantiate(Stunt_Map,new Vector3(0,0,0),Quaternion.identity);

			car.transform.position = new Vector3(610,0,0);
			car.transform.rotation = Quaternion.Euler(0,0,0);

            // Only stunt mode turns on VehicleRespawn; the other branches leave it untouched.
            VehicleRespawn.SetActive(true);

			gameManager_cp.SetActive (false);
			gameManager_park.SetActive (false);
			gameManager_career.SetActive (false);
			gameManager_free.SetActive (false);
			gameManager_Stunt.SetActive (true);
			gameManager_Drift.SetActive (false);

		}
			

	
	}
}
}
