/*
 * Draws an immediate-mode menu with main, options, audio and video panels, rebuilt on every OnGUI
 * call. Four bool flags choose which panels draw. A button sets the next panel's flag, and that
 * panel's block clears the previous flag in the same pass, while back buttons reverse it. Start
 * picks the first panel from ismainmenu. ChangeLanguage swaps the label strings that the buttons
 * display.
 */
using UnityEngine;

[ExecuteInEditMode]
					public class MainMenu : MonoBehaviour
					{
	/// <summary>
	/// True opens on the main panel; false makes Start open the options panel directly.
	/// </summary>
	public bool ismainmenu = true;
						public string newgamelevelname;
						
						private string newgame = "ﯼﺯﺎﺑ ﻉﻭﺮﺷ";
						private string options = "ﺕﺎﻤﯿﻈﻨﺗ";
						private string exit = "ﺝﻭﺮﺧ";
						private string appl = "ﺎﻣ ﻝﺎﻧﺎﮐ";
						private string Audio = "ﺍﺪﺻ";
						private bool Audiob;
						private string volume = "Volume";
						private string video = "ﮏﯿﻓﺍﺮﮔ";
						private bool Videob;
						private string quality = "ﯼﺯﺎﺑ ﮏﯿﻓﺍﺮﮔ";
						private string back = "ﺖﺸﮔﺯﺎﺑ";
						private string fpskit = "*~> IGA <~*";
						private string saythanx = "ﯼﺯﺎﺑ ﻪﺑ ﺯﺎﯿﺘﻣﺍ";
						private string sub = "ﺎﻣ ﯼﺎﻫ ﻪﻣﺎﻧﺮﺑ";
						private string PACKAGE_NAME = "com.zalviro.ralrolia";

						/// <summary>
						/// Normally only one panel flag stays true, but within one OnGUI pass two
						/// can be true until the later block clears the earlier one.
						/// </summary>
						private bool mainmenu;
						private bool optionsb;
						
						public GUIStyle Buttonz;
	public GUIStyle Buttonzs;
						public GUISkin Slider;
						public GUIStyle Textz;
						
						
						public virtual void Start()
						{
							if (ismainmenu)
								mainmenu = true;
							else optionsb = true;
						}
						
						public virtual void OnGUI()
						{
							// Read on every pass; the video panel draws one button per entry and
							// passes that entry's index to SetQualityLevel.
							string[] names = QualitySettings.names;
							
							if (GUI.Button(new Rect(1,Screen.height-125,360,130), appl, Buttonzs))
								Application.OpenURL("https://telegram.me/applexofficial");
							if (GUI.Button(new Rect(Screen.width - 376, Screen.height - 125, 360, 130), saythanx, Buttonzs))
								Application.OpenURL("bazaar://details?id=com.zalviro.ralrolia");
							
               

							if (mainmenu)
							{

								// Width is 430 but x centres 400, so buttons sit 15 px right of
								// centre: at width 1280, x = 440 and the button spans 440 to 870.
								if (GUI.Button(new Rect((Screen.width - 400) / 2, ((Screen.height - 290) / 2), 430, 150), newgame, Buttonz))
									Application.LoadLevel(3);


								// mainmenu stays true for now; the options block below clears it
								// in this same pass.
								if (GUI.Button(new Rect((Screen.width - 400) / 2, ((Screen.height - 24) / 2), 430, 130), options, Buttonz))
									optionsb = true;

								if (GUI.Button(new Rect((Screen.width - 400) / 2, ((Screen.height + 205) / 2), 430, 130), exit, Buttonz))
									Application.Quit();

								
							}
							
							if (optionsb)
							{
								mainmenu = false;


								if (GUI.Button(new Rect((Screen.width - 400) / 2, ((Screen.height - 250) / 2), 430, 130), Audio, Buttonz))
									Audiob = true;


								if (GUI.Button(new Rect((Screen.width - 400) / 2, (Screen.height - 24) / 2, 430, 130), video, Buttonz))
									Videob = true;

								if (GUI.Button(new Rect((Screen.width - 400) / 2, Screen.height - 125, 430, 130), back, Buttonz))
								{
									optionsb = false;
									mainmenu = true;
								}
							}
							

							if (Audiob)
							{
								// Hides the options panel while audio is shown; the audio back
								// button sets it again.
								optionsb = false;

                                GUI.Label(new Rect((Screen.width - 300) / 2, (Screen.height - 200) / 2, 430, 130), volume, Textz);
								GUI.skin = Slider;
								// Writes the global listener volume directly within 0 to 1, and
								// reads it back on each pass so the handle tracks the current
								// value.
								AudioListener.volume = GUI.HorizontalSlider(new Rect((Screen.width - 500) / 2, Screen.height / 2, 500, 100), AudioListener.volume
	                                                                           , 0f, 1f
	                        );

								if (GUI.Button(new Rect((Screen.width - 200) / 2, Screen.height - 110, 270, 100), back, Buttonz))
								{
									Audiob = false;
									optionsb = true;
								}
							}	
							
							if (Videob)
							{
								optionsb = false;

								GUI.Label(new Rect((Screen.width - 300) / 2, ((Screen.height - 400) / 2), 300, 100), quality, Textz);

								GUILayout.BeginArea(new Rect((Screen.width - 200) / 2, (Screen.height - 200) / 2, 200, 350));
								GUILayout.BeginVertical();
								for(int i = 0; i < names.Length; i++)
									if(GUILayout.Button(names[i], Buttonz, GUILayout.Height(50)))
										QualitySettings.SetQualityLevel(i,true);
								GUILayout.EndVertical();
								GUILayout.EndArea();

								if (GUI.Button(new Rect((Screen.width - 200) / 2, Screen.height - 51, 200, 50), back, Buttonz))
								{
									Videob = false;
									optionsb = true;
								}

								
							}
							
						}
						
						/// <summary>
						/// Only "eng" replaces the labels; any other value, "rus" included, leaves
						/// the current texts as they are.
						/// </summary>
						public virtual void ChangeLanguage(string lang)
						{
							
							if (lang == "eng")
							{

								newgame = "New Game";
								options = "Options";
								exit = "Exit";
								Audio = "Audio";
								volume = "Volume";
								video = "Video";
								quality = "Quality";
								back = "Back";
								fpskit = "FPS Kit Mobile";
								saythanx = "Say thanx, click here";
								sub = "SUBSCRIBE on youtube";
							}
							
							if (lang == "rus")
							{



							}
						}
						
					}
