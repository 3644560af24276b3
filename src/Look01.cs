using UnityEngine;

[System.Serializable]
public class Look01 : MonoBehaviour {
	public GameObject testObject;
public GameObject t1;
public GameObject t2;
public GameObject t3;
public GameObject t4;
public GameObject t5;
	private bool canMove = false;
private bool canMove2 = false;
private bool canMove3 = false;
private bool canMove4 = false;
private bool canMove5 = false;
private bool canMove6 = false;
	public virtual void Update (){
        var forward = this.transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        // Flags change only when the ray hits a collider; looking at empty space leaves them as
        // the last hit set them.
        if(Physics.Raycast(this.transform.position, forward, out hit)){
            // A hit at exactly 5 units still counts. Names must match exactly, so at most one flag
            // is true at a time.
            if(!(hit.distance > 5) && hit.collider.gameObject.name == "map") canMove = true; else canMove = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "K1") canMove2 = true; else canMove2 = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "KK") canMove3 = true; else canMove3 = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "KK5") canMove4 = true; else canMove4 = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "KK4") canMove5 = true; else canMove5 = false;
			if(!(hit.distance > 5) && hit.collider.gameObject.name == "Bomb") canMove6 = true; else canMove6 = false;
        }
			}
	
	public virtual void OnGUI()
{
        if(canMove == true) GUI.Box (new Rect (Screen.width/2-100,Screen.height/2-100,150,80), "ﺵﺎﺑ ﺩﻭﺯ ﻭﺮﺑ ﻮﺗ ﻢﻧﻮﻣ ﯽﻣ ﻦﻣ ﯼﺮﻫ");
        // Uses the same rect as the first box; the flags are exclusive, so both never draw
        // together.
        if(canMove2 == true || canMove3 == true || canMove4 == true || canMove5 == true || canMove6 == true) GUI.Box (new Rect (Screen.width/2-100,Screen.height/2-100,150,80), "ﺪﯿﻨﮐ ﺲﻤﻟ ﺍﺭ ﺪﯿﻠﮐ ﻪﻤﮐﺩ");
		}
		
		public virtual void Main () {
		
	}}
