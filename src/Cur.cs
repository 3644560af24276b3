/*
 * While Fire1 is held, spawns a copy of Bullet every frame at Bullet_Target and launches it along
 * the ray through the screen centre.
 */
using UnityEngine;
					
					public class Cur : MonoBehaviour
					{
					
						public Rigidbody Bullet;
						public Transform Bullet_Target;
						
						void Update ()
						{
							if (CFInput.GetButton("Fire1"))
							{
								Ray ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width/2, Screen.height/2));
								Rigidbody bullet;
								bullet = Instantiate(Bullet, Bullet_Target.position, Bullet_Target.rotation) as Rigidbody;
								bullet.velocity = ray.direction * 100;
							}
						}
					}
