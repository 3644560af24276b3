/*
 * Posts CheckFireSemi through the shared NotificationCenter on each frame Jump is first pressed.
 */
using UnityEngine;
					
					[RequireComponent(typeof (GUITexture))]
					public class Fire : MonoBehaviour
					{
						void Update ()
						{
							if (Input.GetButtonDown ("Jump"))
								NotificationCenter.DefaultCenter().PostNotification(this, "CheckFireSemi");
						}
					}
