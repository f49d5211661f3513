/*
 * Turns UI button presses into vehicle input, driving aids, pause, scene loads and turn-signal
 * blinking for the car. Pedal and handbrake presses write static fields on VehicleStandardInput.
 * The brake is the exception: Fren and Fren_Cek set a static flag, and Update copies that flag
 * into the brake input every frame. Assist toggles change flags on the VehicleController found in
 * Start, so those handlers rely on Start having run. The three signal handlers share one reset
 * routine, which stops every coroutine and hides all lamps before a new blink coroutine may start,
 * so only one signal mode runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace EVP
{
	public class button_ic : MonoBehaviour 
	{
		#region Variables

		/// <summary>
		/// Filled in Start with the first VehicleController found in the scene; the TCS, ABS and
		/// ESP handlers dereference it.
		/// </summary>
		VehicleController vehicleController;

		// Sesler
		public AudioClip HornClip;

		// Butonlar
		public UnityEngine.UI.Button signalRightButton;
        public UnityEngine.UI.Button signalLeftButton;
        public UnityEngine.UI.Button signalAllButton;

		// Aktif Pasif olacak objeler
		public GameObject signalRightImg;
        public GameObject signalLeftImg;
        public GameObject signalAllImg;
        public GameObject signalAllInterior;

		// signal
		public AudioSource signalSource;
		public GameObject rightSignal;
        public GameObject leftSignal;
		bool blinkRight = false;
        bool blinkLeft = false;
        bool blinkAll = false;
		/// <summary>
		/// These flags record which signal mode is on; each Signal handler clears the other two, so
		/// at most one is true after any press.
		/// </summary>
		bool buttonPressedRight = false;
        bool buttonPressedLeft = false;
        bool buttonPressedAll = false;

		public AudioSource Horn;
		public GameObject vites_d;
		public GameObject vites_r;
		public GameObject stop;
        public GameObject pauseObje;
		public GameObject steer_left;
		public GameObject steer_right;
		public GameObject ok;
		public GameObject tilt;
		public GameObject control;

		/// <summary>
		/// When false, Gaz drives the gaz input; when true, it drives fren instead. Vites_D and
		/// Vites_R set it.
		/// </summary>
		bool vitesDurumu;
		public VehicleStandardInput v_input;

		int car_index;

		bool pause_degeri;



		/// <summary>
		/// The wait is created once and reused on every blink step, so each yield allocates
		/// nothing; a 0.4 s step gives an on/off cycle of 0.8 s.
		/// </summary>
		WaitForSeconds signalDelay = new WaitForSeconds(0.4f);
        WaitForSeconds waitOne = new WaitForSeconds(1f);

		#endregion

		#region OnEnable

		/// <summary>
		/// OnEnable runs before Start, so v_input is taken from this GameObject only when the
		/// Inspector left it empty.
		/// </summary>
		void OnEnable(){

			// Grab the VehicleStandardInput reference
			if(v_input == null)
				v_input = GetComponent<VehicleStandardInput>();
		}

		#endregion

		#region Start ve Update
		/// <summary>
		/// The flag is static, so it survives scene loads and is shared by every instance; Start
		/// resets it so a reloaded scene does not begin braking.
		/// </summary>
		static bool frenDurumu = false;
		// Use this for initialization
		void Start () 
		{

			vitesDurumu = false;
			frenDurumu = false;
			pause_degeri = false;

			/* Die Steuerung beim Spielstart laden (Accelerometer, Lenkrad oder Nichts) */

			if(PlayerPrefs.GetInt("control", 0) == 3){

				// A saved control value of 3 shows tilt, 2 shows ok and 1 shows steer_right; any
				// other value, including the default 0, shows steer_left.
				steer_right.SetActive(false);
				steer_left.SetActive(false);

				tilt.SetActive(true);
				ok.SetActive (false);
			}

			else if (PlayerPrefs.GetInt("control", 0) == 2) {

				ok.SetActive (true);
				steer_left.SetActive(false);

				tilt.SetActive(false);
				steer_right.SetActive(false);
			}

			else if(PlayerPrefs.GetInt("control", 0) == 1) {
				
				tilt.SetActive(false);
				steer_left.SetActive(false);
				ok.SetActive (false);

				steer_right.SetActive(true);
			} else {

				steer_left.SetActive(true);
				steer_right.SetActive(false);
				tilt.SetActive(false);
				ok.SetActive (false);
			}

			// These tag lookups replace any Inspector references; FindGameObjectWithTag returns
			// only active objects, so both must be active when Start runs.
			vites_r = GameObject.FindGameObjectWithTag ("vitesr");
			vites_d = GameObject.FindGameObjectWithTag ("vitesd");

			// Showing D and hiding R matches the vitesDurumu = false set above.
			vites_d.SetActive (true);
			vites_r.SetActive (false);

			// Global volume comes from the saved setting and falls back to 0.5 when none is saved.
			AudioListener.volume = PlayerPrefs.GetFloat ("sound", 0.5f);

			vehicleController = FindObjectOfType<VehicleController>();
		}
		    
		// Update is called once per frame
		void Update () 
		{

			// Writing the brake every frame keeps it applied for as long as the button is held;
			// Fren and Fren_Cek only flip the flag.
			if(frenDurumu == true)
				VehicleStandardInput.brake = 1;
			else
				VehicleStandardInput.brake = 0;
			
		}

		#endregion

		// Hupen
		public void CarHorn()
		{
			// Oneshot DDAD Hupe
			Horn.PlayOneShot(HornClip,1);
		}

		#region Funktionen


        public void TCSon()
        {
            vehicleController.tractionControl = true;
        }

        public void TCSoff()
        {
            vehicleController.tractionControl = false;
        }

        public void ABSon()
        {
            vehicleController.brakeAssist = true;
        }

        public void ABSoff()
        {
            vehicleController.brakeAssist = false;
        }

        /// <summary>
        /// ESP is mapped onto two controller flags, which are always switched together.
        /// </summary>
        public void ESPon()
        {
            vehicleController.steeringLimit = true;
            vehicleController.steeringAssist = true;
        }

        public void ESPoff()
        {
            vehicleController.steeringLimit = false;
            vehicleController.steeringAssist = false;
        }

        /// <summary>
        /// Only time is frozen here; unlike Pause, this does not show pauseObje, pause audio or
        /// hide the controls.
        /// </summary>
        public void TogglePause()
        {
            pause_degeri = !pause_degeri;

            if (pause_degeri == true)
                Time.timeScale = 0;
            else
                Time.timeScale = 1;
        }

        public void Gaz()
        {
			if (vitesDurumu == false) {
				VehicleStandardInput.gaz = 1;
			}else if(vitesDurumu == true) {
				VehicleStandardInput.fren = 1;
			}

        }

        public void Gaz_Cek()
        {
			// Both inputs are cleared on release, so the pedal lets go even if the gear changed
			// while it was held.
			VehicleStandardInput.gaz = 0;
			VehicleStandardInput.fren = 0;
        }

        public void Fren()
        {
			frenDurumu = true;
            // The stop object is optional; Unity's null check skips it when unassigned.
            if (stop)
                stop.SetActive(true);
        }

        public void Fren_Cek()
        {
			frenDurumu = false;
			if (stop)
                stop.SetActive(false);
        }

        public void El_Fren()
        {
            VehicleStandardInput.elFreni = 1;
        }

        public void El_Fren_Cek()
        {
            VehicleStandardInput.elFreni = 0;
        }

		/// <summary>
		/// Each gear method sets vitesDurumu and swaps which of the two gear indicators is visible.
		/// </summary>
		public void Vites_D()
		{
			vitesDurumu = true;

			vites_d.SetActive (false);
			vites_r.SetActive (true);
		}

		public void Vites_R()
		{
			vitesDurumu = false;

			vites_d.SetActive (true);
			vites_r.SetActive (false);
		}

        public void Sol()
        {
            ok_kontrol.sol_deger = true;            
        }

        public void Sol_Cek()
        {
            // Holding the button keeps sol_deger true; releasing clears it and sets sol_deger2,
            // which this class never clears. Sag_Cek does the same for the right side.
            ok_kontrol.sol_deger = false;
            ok_kontrol.sol_deger2 = true;
        }

        public void Sag()
        {
            ok_kontrol.sag_deger = true;
        }

        public void Sag_Cek()
        {
            ok_kontrol.sag_deger = false;
            ok_kontrol.sag_deger2 = true;
        }

        /// <summary>
        /// Ana_Menu and Garaj both load build index 0.
        /// </summary>
        public void Ana_Menu()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        public void Garaj()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        public void Restart()
        {
            // Reloads the current scene by its name.
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }
        public void Ana_Menu_Pause()
        {
            // Time.timeScale and AudioListener.pause are global and persist across scene loads, so
            // they are restored first; otherwise the next scene would start frozen and silent.
            pause_function();
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        public void Garaj_Pause()
        {
            pause_function();
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        public void Restart_Pause()
        {
            pause_function();
            UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        }

        public void Continue()
        {
            pause_function();
        }

        /// <summary>
        /// Shows the pause menu, pauses all audio, freezes time and hides the driving controls.
        /// pause_function undoes each of these.
        /// </summary>
        public void Pause()
        {
			
			pauseObje.SetActive(true);
          
            AudioListener.pause = true;

            Time.timeScale = 0;

			control.SetActive (false);
        }

        void pause_function()
        {
            // If pauseObje is unassigned, nothing is restored, including Time.timeScale.
            if (pauseObje != null)
            {
                pauseObje.SetActive(false);
                AudioListener.pause = false;
                Time.timeScale = 1;
				pause_degeri = false;

				control.SetActive (true);
            }
        }

        public void SignalRight()
        {
            // Each press toggles the mode. For example, with left on, pressing right makes
            // buttonPressedRight true, stops the left blink and starts the right one; pressing
            // right again leaves every lamp off.
            buttonPressedRight = !buttonPressedRight;
			// The reset pauses the tick sound, stops all coroutines on this component and hides
			// both lamps, all three indicator images and signalAllInterior.
			StopCoroutines();

			buttonPressedLeft = false;
			buttonPressedAll = false;

            if (buttonPressedRight)
            {
				// The tick sound is restarted because the reset paused it.
				signalSource.Play ();
                StartCoroutine(LightBlink(rightSignal,signalRightImg,blinkRight));
                
            }
            else
            {
                blinkRight = false;
            }
        }

        public void SignalLeft()
        {
            buttonPressedLeft = !buttonPressedLeft;
			StopCoroutines();

			buttonPressedAll = false;
			buttonPressedRight = false;

            if (buttonPressedLeft)
            {
                // Signalsound
				signalSource.Play ();
                StartCoroutine(LightBlink(leftSignal,signalLeftImg,blinkLeft));
            }
            else
            {
                blinkLeft = false;
            }
        }

		public void SignalAll()
        {
            buttonPressedAll = !buttonPressedAll;
			StopCoroutines ();

			buttonPressedLeft = false;
			buttonPressedRight = false;

            if (buttonPressedAll)
            {
                // Signalsound
				signalSource.Play ();

                StartCoroutine(LightBlinkAll(rightSignal,leftSignal,signalAllImg,blinkAll));

            }
            else
            {
                blinkAll = false;
            }
        }

        // Signalblinker
        private void StopCoroutines() {

            // Signalsounds
			signalSource.Pause();
            // Stop Coroutines
            StopAllCoroutines();
            // Lights off
            rightSignal.SetActive(false);
            leftSignal.SetActive(false);
            // signlLight off
            signalLeftImg.SetActive (false);
            signalRightImg.SetActive (false);
            signalAllImg.SetActive (false);
            signalAllInterior.SetActive (false);
        }

		/// <summary>
		/// Both the light and its indicator image follow the light's activeSelf and toggle every
		/// 0.4 s. The reset leaves the light off, so the first step turns both on.
		/// </summary>
		IEnumerator LightBlink (GameObject lightObj, GameObject img, bool blink) {
			
			blink = true;

			while(blink) {

				if(lightObj.activeSelf) {
                    lightObj.SetActive(false);
                    img.SetActive(false);
				}
				
				else {
                    lightObj.SetActive(true);
                    img.SetActive(true);
				}

				yield return signalDelay;
			}

            lightObj.SetActive(false);
            img.SetActive(false);
		}


        /// <summary>
        /// SignalAll passes rightSignal as the first argument and leftSignal as the second. Both
        /// lamps take their state from the first one, so they always flash together.
        /// </summary>
        IEnumerator LightBlinkAll(GameObject left, GameObject right,GameObject img, bool blink)
        {

            blink = true;

            while (blink)
            {

                if (left.activeSelf)
                {
                    left.SetActive(false);
                    right.SetActive(false);
                    img.SetActive(false);
                    // signalAllInterior is set active in both branches, so it stays lit for the
                    // whole hazard blink until the reset hides it.
                    signalAllInterior.SetActive(true);
                }

                else
                {
                    left.SetActive(true);
                    right.SetActive(true);
                    img.SetActive(true);
                    signalAllInterior.SetActive(true);

                }

                yield return signalDelay;
            }

            left.SetActive(false);
            right.SetActive(false);
            img.SetActive(false);
            signalAllInterior.SetActive(true);
        }
		#endregion

	}
}
