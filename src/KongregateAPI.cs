using UnityEngine;

[System.Serializable()]
public class KongregateAPI : MonoBehaviour 
{
	[System.NonSerialized()]
 	static public string username="Guest";
	public bool isKongregate=false;
	public int userId=0;
	public string gameAuthToken=string.Empty;
	public int levelsCompleted=0;
	
	public virtual void Awake () {
	    // Kept across scene loads so the user info received once stays available after restarts.
	    DontDestroyOnLoad(this);
		//Main Kongregate script is loaded into index.html
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" +" kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');"+ "}"
		);
	}
	
		//This function is called when we get a response from Kongregate API, with our user info
	public virtual void OnKongregateAPILoaded (object userInfoString) {
	
		// Set before parsing, so it stays true even if a malformed reply makes the parsing below
		// throw.
		isKongregate =  true;
		Debug.Log("ON KONG");
		//We need to split the result using the | separator
		string[] parameters=((string)userInfoString).Split("|"[0]);
		
		//Get the userId from the first passed parameter
		userId = int.Parse(parameters[0]);

		//Get the username from the second passed parameter
		username = parameters[1];
		
		//Get the gameAuthToken from the third passed parameter
		gameAuthToken = parameters[2];
	}
	
	}
