/*
 * Each frame casts a ray straight ahead from this object and sets one flag per target name, true
 * only when the first collider hit is that named object no more than 5 units away. OnGUI reads
 * these flags and draws one centred message for the object named map and a second, shared message
 * for the other five names.
 */
using UnityEngine;

[System.Serializable]
public class Look01 : MonoBehaviour {
	public GameObject testObject;
public GameObject t1;
public GameObject t2;
public GameObject t3;
public GameObject t4;
public GameObject t5;
	private bool lookingAtMap = false;
private bool lookingAtK1 = false;
private bool lookingAtKK = false;
private bool lookingAtKK5 = false;
private bool lookingAtKK4 = false;
private bool lookingAtBomb = false;
	public virtual void Update (){
        var forward = this.transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        if(Physics.Raycast(this.transform.position, forward, out hit)){
            // The test counts a hit at exactly 5 units, so 5.0 sets the flag and 5.01 clears it.
            if(!(hit.distance > 5) && hit.collider.gameObject.name == "map") lookingAtMap = true; else lookingAtMap = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "K1") lookingAtK1 = true; else lookingAtK1 = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "KK") lookingAtKK = true; else lookingAtKK = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "KK5") lookingAtKK5 = true; else lookingAtKK5 = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "KK4") lookingAtKK4 = true; else lookingAtKK4 = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "Bomb") lookingAtBomb = true; else lookingAtBomb = false;
        }
			}
	
	public virtual void OnGUI()
{
        if(lookingAtMap == true) GUI.Box (new Rect (Screen.width/2-100,Screen.height/2-100,150,80), "ﺵﺎﺑ ﺩﻭﺯ ﻭﺮﺑ ﻮﺗ ﻢﻧﻮﻣ ﯽﻣ ﻦﻣ ﯼﺮﻫ");
        // Both boxes use the same 150 by 80 rectangle.
        if(lookingAtK1 == true || lookingAtKK == true || lookingAtKK5 == true || lookingAtKK4 == true || lookingAtBomb == true) GUI.Box (new Rect (Screen.width/2-100,Screen.height/2-100,150,80), "ﺪﯿﻨﮐ ﺲﻤﻟ ﺍﺭ ﺪﯿﻠﮐ ﻪﻤﮐﺩ");
		}
		
		public virtual void Main () {
		
	}}
